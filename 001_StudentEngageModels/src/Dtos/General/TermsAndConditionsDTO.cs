namespace StudentEngage.Models.Dtos.General
{
    /// <summary>
    /// The latest terms and conditions (TsandcsId, TermsText): the General type under the
    /// current DTO set's namespace.
    /// </summary>
    public class TermsAndConditionsDTO : StudentEngage.Models.General.TermsAndConditionsDto
    {
    }
}
