using System.Collections.Generic;
using System.Linq;

namespace StudentEngage.Models.Dtos.General
{
    /// <summary>
    /// Internal (server-side) form of <see cref="ExternalLinkDTO"/>: the parameters are kept as
    /// name/value pairs and are written into one URL-encoded query string for the client.
    /// </summary>
    public class ExternalLinkResourceDTO
    {
        #region Properties
        public string Feature { get; set; }
        public string DisplayLabel { get; set; }
        public string URL { get; set; }
        public string Type { get; set; }
        public Dictionary<string, string> Parameters { get; set; }
        public bool UseExternal { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// The client-facing copy. Parameters become "name=value&amp;name2=value2" with names and
        /// values URL-encoded; no parameters give a null string.
        /// </summary>
        public ExternalLinkDTO AsExternalLink()
        {
            string parameters = null;
            if (Parameters != null && Parameters.Count > 0)
            {
                parameters = System.Web.HttpUtility.UrlEncode(string.Join("&", Parameters.Select(p =>
                    System.Web.HttpUtility.UrlEncode(p.Key) + "=" + System.Web.HttpUtility.UrlEncode(p.Value ?? string.Empty))));
            }

            return new ExternalLinkDTO
            {
                Feature = Feature,
                DisplayLabel = DisplayLabel,
                URL = URL,
                Type = Type,
                Parameters = parameters,
                UseExternal = UseExternal
            };
        }
        #endregion
    }
}
