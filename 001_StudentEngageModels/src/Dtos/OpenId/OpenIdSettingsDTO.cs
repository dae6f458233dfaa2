namespace StudentEngage.Models.Dtos.OpenId
{
    /// <summary>
    /// Where an institution's OpenID sign-in and its microservices are: the authority, the
    /// native client id, and the base addresses of the Edge API and the engage, student support
    /// and timetable microservices.
    /// </summary>
    public class OpenIdSettingsDTO
    {
        public string CommonAuthority { get; set; }
        public string NativeClient { get; set; }
        public string EdgeApiUrl { get; set; }
        public string EngageMicroserviceUrl { get; set; }
        public string StudentSupportMicroserviceUrl { get; set; }
        public string TimetableMicroserviceUrl { get; set; }
    }
}
