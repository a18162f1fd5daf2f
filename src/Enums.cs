/// <summary>
/// Four enums: two-state CheckPointStatus, four-value Reason, and the empty DoorsType and RoomName.
/// </summary>
public enum CheckPointStatus
{
    Idle,
    Completed
}

public enum Reason
{
    Kill,
    Capture,
    Kill_Capture,
    CheckPointCompleted
}

public enum DoorsType
{
}

public enum RoomName
{
}
