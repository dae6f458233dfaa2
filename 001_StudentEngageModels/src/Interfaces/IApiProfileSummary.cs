/*
 * Extends the profile preview with connection status and a mutual-connection count.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IApiProfileSummary : IApiProfilePreview
    {
        ConnectionStatus ConnectionStatus { get; set; }
        int MutualConnections { get; set; }
    }
}
