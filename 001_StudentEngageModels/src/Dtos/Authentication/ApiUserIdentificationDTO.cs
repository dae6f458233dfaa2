using ZalvoVik.Domain.MobileApp.Authentication;

namespace StudentEngage.Models.Dtos.Authentication
{
    /// <summary>
    /// Who the signed-in user is, returned by every sign-in and terms call: the domain's
    /// ApiUserIdentification seen through this package's interface. An empty
    /// MobileAuthenticationToken means no session was opened.
    /// </summary>
    public class ApiUserIdentificationDTO : ApiUserIdentification, Interfaces.IApiUserIdentification
    {
    }
}
