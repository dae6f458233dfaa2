namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// A profile's bio and whether it is shown: the MobileApi type under the namespace the current
    /// DTOs import.
    /// </summary>
    public class AboutInfo : MobileApi.AboutInfo
    {
    }
}
