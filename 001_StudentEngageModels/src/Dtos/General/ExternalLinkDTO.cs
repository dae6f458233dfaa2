using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using StudentEngage.Models.Property_Classes;

namespace StudentEngage.Models.Dtos.General
{
    /// <summary>
    /// A link to an outside feature as the client receives it. Either URL is set, or Type and
    /// Parameters let the API work the URL out when the link is opened. Type and Parameters are
    /// for serialisation; read them through <see cref="ParsedType"/> and
    /// <see cref="ParsedParameters"/>.
    /// </summary>
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class ExternalLinkDTO
    {
        #region Properties
        public string Feature { get; set; }
        public string DisplayLabel { get; set; }
        public string URL { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// One URL-encoded string, as <see cref="ExternalLinkResourceDTO.AsExternalLink"/> writes it.
        /// </summary>
        public string Parameters { get; set; }
        /// <summary>
        /// True when the link opens outside the app (browser) rather than as internal content.
        /// </summary>
        public bool UseExternal { get; set; }

        /// <summary>
        /// <see cref="Type"/> without surrounding blanks; null when it is empty.
        /// </summary>
        [JsonIgnore]
        public string ParsedType => string.IsNullOrWhiteSpace(Type) ? null : Type.Trim();

        /// <summary>
        /// <see cref="Parameters"/> URL-decoded; null when it is empty.
        /// </summary>
        [JsonIgnore]
        public string ParsedParameters => string.IsNullOrWhiteSpace(Parameters) ? null : System.Web.HttpUtility.UrlDecode(Parameters);
        #endregion

        #region Methods
        /// <summary>
        /// The link as a home or portal tile, or null when it can't be opened (no URL, and not
        /// both a type and parameters to work one out).
        /// </summary>
        public FeatureLink ToFeatureLink()
        {
            if (string.IsNullOrEmpty(URL) && (ParsedType == null || ParsedParameters == null))
            {
                return null;
            }

            return new FeatureLink
            {
                IconId = Feature,
                Title = DisplayLabel,
                Type = UseExternal ? LinkType.External : LinkType.URL,
                Value = URL,
                Parameters = ParsedParameters,
                ResourceType = ParsedType
            };
        }
        #endregion
    }
}
