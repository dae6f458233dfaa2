/*
 * Extends IApiProfilePreview with a ConnectionStatus, which is a [Flags] value, and a mutual
 * connection count.
 */
using ZalvoVik.Domain.Contracts;

namespace ZalvoVik.Domain.MobileApp.Profiles
{
    public interface IApiProfileSummary : IApiProfilePreview
    {
        Enumerations.ConnectionStatus ConnectionStatus { get; set; }
        int MutualConnections { get; set; }
    }
}
