/*
 * Enumerations for level setup: mission goal, timer mode, failure reason and trigger kind.
 */
namespace DRAVOLIN.Managers
{
    public enum LevelMissionType
    {
        Kill,
        Capture,
        Kill_Capture,
        CheckPointBased
    }

    /// <summary>
    /// Only TimeBased runs the countdown.
    /// </summary>
    public enum TimerType
    {
        NoTimer,
        TimeBased
    }

    public enum FailReason
    {
    }

    public enum TriggerType
    {
        SimpleTrigger,
        BombTrigger
    }
}
