/*
 * Searches a board's task members by term, with optional Skip and Take paging.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IUserTaskMemberSearch
    {
        int BoardId { get; }
        string SearchTerm { get; }
        int? Skip { get; }
        int? Take { get; }
    }
}
