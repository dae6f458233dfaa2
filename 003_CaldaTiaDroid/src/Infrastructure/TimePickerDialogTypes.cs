namespace CaldaTia.Droid.Infrastructure
{
    /// <summary>
    /// Dialog ids of the two time pickers of the mute settings (start and end of the muted time).
    /// </summary>
    public enum TimePickerDialogTypes
    {
        Start,
        End
    }
}
