/// <summary>
/// Contract for a mission that is activated, polled for completion, then deactivated.
/// </summary>
public interface IMission
{
    void Activate();
    bool UpdateComplete();
    void Deactivate();
}
