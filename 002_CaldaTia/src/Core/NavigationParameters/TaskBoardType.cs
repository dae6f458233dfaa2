/*
 * Two task board kinds, Group and Board, with the default values 0 and 1.
 */
namespace CaldaTia.Core.NavigationParameters
{
    public enum TaskBoardType
    {
        Group,
        Board
    }
}
