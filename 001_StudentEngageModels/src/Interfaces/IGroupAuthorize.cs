/*
 * Read-only group ID, so any request type can expose the group it targets.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IGroupAuthorize
    {
        int GroupId { get; }
    }
}
