/*
 * Adds member changes to the task editor. AddMember and RemoveMember change only the in-memory
 * member list, and FinalizeMembers then sends the task with that list to the API. EditMembers
 * replaces the list and saves in a single step.
 */
using StudentEngage.Models.Dtos.UserTasks;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;

namespace CaldaTia.Shared.UserTasks.Tasks.Editing
{
    public class UserTaskMembersEditor : UserTaskEditor
    {
        public IEnumerable<UserTaskMemberDTO> CurrentMembers => UserTask.Members;

        public async Task EditMembers(IEnumerable<UserTaskMemberDTO> userTaskMembers)
        {
            UserTask.Members = userTaskMembers;
            await Client.EditUserTask(UserTask);
        }

        /// <summary>
        /// Copies every current member into a new list. If any member has the same UserId, the
        /// method returns and Members keeps its old list; otherwise the newcomer is appended and
        /// the new list assigned.
        /// </summary>
        public void AddMember(UserTaskMemberDTO userTaskMember)
        {
            var updatedMembers = new List<UserTaskMemberDTO>();
            var containsMember = false;

            foreach (var member in UserTask.Members)
            {
                if (member.UserId.Equals(userTaskMember.UserId))
                {
                    containsMember = true;
                }

                updatedMembers.Add(member);
            }

            if (containsMember)
                return;

            updatedMembers.Add(userTaskMember);
            UserTask.Members = updatedMembers;
        }

        /// <summary>
        /// Keeps only members whose UserId differs, so every entry for that user goes. Removing a
        /// non-member leaves an equal list.
        /// </summary>
        public void RemoveMember(UserTaskMemberDTO userTaskMember)
        {
            var updatedMembers = UserTask.Members
                                         .Where(taskMember => !taskMember.UserId.Equals(userTaskMember.UserId))
                                         .ToList();
            
            UserTask.Members = updatedMembers;
        }

        public bool CheckIfUserIsTaskMember(int userId)
        {
            return UserTask.Members.Any(m => m.UserId.Equals(userId));
        }

        public async Task FinalizeMembers()
        {
            await Client.EditUserTask(UserTask);
        }
    }
}
