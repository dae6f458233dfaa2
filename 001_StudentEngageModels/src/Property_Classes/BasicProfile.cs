namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// A profile's id, name and picture as posts and lists show it: the MobileApi type under the
    /// namespace the current DTOs import.
    /// </summary>
    public class BasicProfile : MobileApi.BasicProfile
    {
    }
}
