/// <summary>
/// Lifecycle states of a mission, from loaded to success or failure.
/// </summary>
public enum MissionState
{
    Loaded,
    InProgress,
    Success,
    Fail
}
