/*
 * Read-only user ID, shared by any request that targets one user.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IUserAuthorize
    {
        int UserId { get; }
    }
}
