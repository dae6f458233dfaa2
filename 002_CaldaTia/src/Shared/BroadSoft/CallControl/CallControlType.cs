/*
 * Names four call control kinds numbered 1 to 4, so the enum's default value 0 matches no member.
 */
namespace CaldaTia.Shared.BroadSoft.CallControl
{
    public enum CallControlType
    {
        SingleChoice = 1,
        MultipleChoice = 2,
        NoAnswerCallForwarding = 3,
        BusyCallforwarding = 4
    }
}
