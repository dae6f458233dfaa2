/*
 * Connection between two profiles with status, send time and mutual count; sequences of it are
 * read through ApiConnectionConverter.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IApiConnection
    {
        int ID { get; set; }
        string Message { get; set; }
        ConnectionStatus Status { get; set; }
        System.DateTime SentOnUtc { get; set; }
        int MutualConnections { get; set; }
        int ConnectedProfileID { get; set; }
        string DisplayName { get; set; }
        string ProfileImageURL { get; set; }
        string Title { get; set; }
    }
}
