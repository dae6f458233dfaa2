/*
 * Group menu state and actions. It exposes an admin flag and the group name, and navigates to
 * group settings, member and admin management, mute settings, the task board, files and images,
 * the delete alert and reporting.
 */
namespace CaldaTia.Core.Interfaces
{
    public interface IGroupMenu
    {
        bool IsAdmin { get; }

        string GroupName { get; }

        void GoToGroupSettings();

        void GoToAddMembers();

        void GoToViewMembers();

        void GoToRemoveMembers();

        void GoToAddAdmins();

        void GoToRemoveAdmins();

        void GoToEditMuteSettings();

        void GoToTaskBoard();

        void GoToGroupFiles();

        void GoToGroupImages();

        void ShowDeleteGroupAlert();

        void GotoReportGroup();
    }
}
