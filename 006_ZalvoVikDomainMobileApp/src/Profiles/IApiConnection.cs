/*
 * A connection record: message, ConnectionStatus flags, UTC send time, mutual connection count,
 * and the connected profile's ID, display name, image and title.
 */
using System;
using ZalvoVik.Domain.Contracts;

namespace ZalvoVik.Domain.MobileApp.Profiles
{
    public interface IApiConnection
    {
        int ID { get; set; }
        string Message { get; set; }
        Enumerations.ConnectionStatus Status { get; set; }
        DateTime SentOnUtc { get; set; }
        int MutualConnections { get; set; }
        int ConnectedProfileID { get; set; }
        string DisplayName { get; set; }
        string ProfileImageURL { get; set; }
        string Title { get; set; }
    }
}
