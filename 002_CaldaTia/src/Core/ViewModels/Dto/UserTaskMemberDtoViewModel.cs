using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.UserTasks;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// A user a task is or may be shared with. IsMember is the screen's current choice, not the
    /// server's state.
    /// </summary>
    public class UserTaskMemberDtoViewModel : ReactiveObject
    {
        public int UserId { get; }

        public string DisplayName { get; }

        public string Initials { get; }

        [Reactive] public bool IsMember { get; set; }

        public UserTaskMemberDtoViewModel(UserTaskMemberDTO m)
        {
            UserId = m.UserId;
            DisplayName = m.DisplayName;
            Initials = m.Initials;
        }
    }
}
