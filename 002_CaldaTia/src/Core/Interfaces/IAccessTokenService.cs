/*
 * Contract for getting an edge token asynchronously, and for storing or deleting the held edge
 * authentication token.
 */
using StudentEngage.Models.Dtos.Authentication;
using System.Threading.Tasks;

namespace CaldaTia.Core.Interfaces
{
    public interface IAccessTokenService
    {
        Task<EdgeTokenDTO> GetAccessTokenAsync();

        void StoreEdgeAuthToken(EdgeTokenDTO token);

        void DeleteEdgeAuthToken();
    }
}
