namespace StudentEngage.Models.Dtos.General
{
    /// <summary>
    /// Which student features the institution offers the user: the General flags under the
    /// current DTO set's namespace.
    /// </summary>
    public class AvailabilityDTO : StudentEngage.Models.General.AvailabilityDTO
    {
    }
}
