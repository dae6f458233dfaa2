namespace CaldaTia.Core
{
    public class NetworkConstants
    {
        /// <summary>
        /// Sent by TorrarelApiClientCore as the value "9" of the X-Torrarel-Api header.
        /// </summary>
        public const int ApiVersion = 9;

        public const string AuthSchemeBearer =  "Bearer";

        public const string AuthorizationHeader = "Authorization";
        public const string ApiHeaderKey = "Api";

        /// <summary>
        /// Prepended to each custom header key, for example "X-Torrarel-" + "Api" gives "X-Torrarel-Api".
        /// </summary>
        public const string TORRARELHeaderPrefix = "X-Torrarel-";

        public const string MoodleBaseUrl = "https://moodle.org/";

        public const int NetworkWaitTime = 20000; //20 seconds

        public const int MaxItemsToFetch = 50;

        public const int SearchThrottleTime = 250; //Milliseconds

        public const string OpenIdConnectScope = "openid profile email edge  edge_identity offline_access"; // note the double space - that is deliberate

        public const string OpenIdClientId = "notused";
    }
}
