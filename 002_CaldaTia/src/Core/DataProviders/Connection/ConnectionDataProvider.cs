/*
 * Fetches a profile's connections page by page from the V2 API, filtered by a set of connection
 * status flags, and maps them into ApiConnectionDTO objects. The flags are combined once in the
 * constructor and can be replaced later; each Get call sends the current combination as an
 * integer. Failures of any kind come back as null rather than as an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reactive.Linq;
using System.Threading.Tasks;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Chats;
using StudentEngage.Models.Dtos.Profile;
using StudentEngage.Models.Property_Classes;
using Refit;
using CaldaTia.Localization.Resources;
using System.Web;
using CaldaTia.Core.Domain;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.Network;

namespace CaldaTia.Core.DataProviders.Connection
{
    public class ConnectionDataProvider
    {
        private ConnectionStatus _connectionStatus;
        /// <summary>
        /// Both APIs are looked up on AppEnvironment.Current at each use, so a replaced environment
        /// is picked up by the next call.
        /// </summary>
        private static TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;
        private static ITorrarelApiV2 TorrarelApiV2 => AppEnvironment.Current.TorrarelApiV2;

        public ConnectionDataProvider(params ConnectionStatus[] status)
        {
            // Bitwise OR of all the given flags, starting from the default value; passing flags X
            // and Y yields X | Y, and passing none leaves the default.
            _connectionStatus = status.Aggregate(default(ConnectionStatus), (thisOne, nextOne) => thisOne | nextOne);
        }

        public void UpdateConnectionsStatus(params ConnectionStatus[] status)
        {
            _connectionStatus = status.Aggregate(default(ConnectionStatus), (thisOne, nextOne) => thisOne | nextOne);
        }

        public async Task<List<ApiConnectionDTO>> Get(int profileId, PagedQuery pq = null, string searchText = "")
        {
            try
            {
                var blockedMessage = AppResources.ThisUserIsBlocked;
                // A null query falls back to a new PagedQuery with its default page number and
                // size.
                pq = pq ?? new PagedQuery();
                var res = await TorrarelApiV2.GetConnections((int)_connectionStatus, pq.PageNumber, profileId, pq.PageSize,
                    searchText);


                // Each mapped connection carries the same localized blocked-user message, read
                // once per call.
                return res.Connections.Select(c => new ApiConnectionDTO
                {
                    ID = c.ID,
                    ConnectedProfileID = c.ProfileId,
                    BlockMessage = blockedMessage,
                    Status = c.ConnectionStatus,
                    Title = c.Title,
                    MutualConnections = c.MutualConnections,
                    DisplayName = c.DisplayName,
                    EdgeRoles = c.EdgeRoles,
                    ProfileImageURL = c.ImageURL,
                }).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
