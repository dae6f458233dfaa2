namespace StudentEngage.Models.Dtos.General
{
    /// <summary>
    /// The feature set the Edge service reports for the user (InfoTypeList): the General type
    /// under the current DTO set's namespace.
    /// </summary>
    public class AvailableDataDTO : StudentEngage.Models.General.AvailableDataDTO
    {
    }
}
