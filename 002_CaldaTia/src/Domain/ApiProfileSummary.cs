/*
 * Profile summary record stored by SQLite with ID as its key. It holds display data, connection
 * state and block flags, and builds a localised label for the number of mutual connections.
 */
using System;
using Newtonsoft.Json;
using static ZalvoVik.Domain.Contracts.Enumerations;
using ZalvoVik.Domain.MobileApp.Profiles;
using CaldaTia.Core.Localisation;
using CaldaTia.Localization.Resources;
using SQLite;

namespace CaldaTia.Domain
{
    public class ApiProfileSummary : IApiProfileSummary, IApiProfilePreview, IEquatable<ApiProfileSummary>
    {
        [PrimaryKey] public int ID { get; set; }

        public string ImageURL { get; set; }

        public string DisplayName { get; set; }

        public string Title { get; set; }

        public ConnectionStatus ConnectionStatus { get; set; }

        public int MutualConnections { get; set; }

        public bool CurrentUserIsBlocked { get; set; }

        public bool IsCollegeAccount { get; set; }
        
        public string EdgeRoles { get; set; }

        public string BlockMessage { get; set; }

        /// <summary>
        /// Equality uses only ID; other is read without a null check.
        /// </summary>
        public bool Equals(ApiProfileSummary other)
        {
            return ID == other.ID;
        }

        /// <summary>
        /// Picks the text by count. Exactly 1 returns the singular resource alone. Any other value,
        /// including 0 and negatives, is prefixed to the spaced resource: for example, 3 gives "3"
        /// followed by Lang.Get(Strings.MutualConnectionWithSpace).
        /// </summary>
        public string GetMutualConnectionsString()
        {
            if (MutualConnections != 1)
            {
                return MutualConnections + Lang.Get(Strings.MutualConnectionWithSpace);
            }
            else
            {
                return Lang.Get(Strings.MutualConnectionString);
            }
        }
    }
}
