/*
 * Task payload with ID, title and description, whose members come from a method rather than a
 * property.
 */
using System.Collections.Generic;

namespace StudentEngage.Models.Interfaces
{
    public interface IUserTaskData
    {
        int TaskId { get; }
        string Title { get; }
        string Description { get; }
        IEnumerable<IUserTaskMemberData> GetMembers();
    }
}
