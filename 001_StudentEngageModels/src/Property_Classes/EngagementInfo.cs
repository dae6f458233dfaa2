namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// A profile's connection, group and page counts: the MobileApi type under the namespace the
    /// current DTOs import.
    /// </summary>
    public class EngagementInfo : MobileApi.EngagementInfo
    {
    }
}
