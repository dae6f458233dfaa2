using System;

namespace StudentEngage.Models.Dtos.Authentication
{
    /// <summary>
    /// An access token for the Edge microservices; once Expires has passed it is renewed with
    /// RefreshToken.
    /// </summary>
    public class EdgeTokenDTO
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public DateTimeOffset Expires { get; set; }
    }
}
