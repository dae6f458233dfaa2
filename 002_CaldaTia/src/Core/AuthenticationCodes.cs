/*
 * Holds the string codes for each authentication method the app distinguishes.
 */
namespace CaldaTia.Core
{
    public class AuthenticationCodes
    {
        public const string Torrarel = "TORRAREL";
        public const string Moodle = "MOODLE";
        public const string Saml = "SAML";
        public const string OpenId = "OPENID";

        public static string BroadSoft  = "BROADSOFT";

        public const string Edge = "EDGE";
    }
}
