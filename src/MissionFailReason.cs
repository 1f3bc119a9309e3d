/// <summary>
/// Why a mission failed, stored by MissionManager as its failReason.
/// </summary>
public enum MissionFailReason
{
    PlaneCrashed,
    PrimaryTaskFailed,
    Timeout,
    UserCancelled,
    OutOfWeapons
}
