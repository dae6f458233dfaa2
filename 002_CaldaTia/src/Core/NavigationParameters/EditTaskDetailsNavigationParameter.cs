/*
 * Navigation payload identifying a task by its Id, the list it sits in and its TaskBoardType,
 * under a fixed key.
 */
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.NavigationParameters;

public class EditTaskDetailsNavigationParameter : INavigationParameter
{
    public string Key => "EditTaskDetailsNavigationParameter";

    public int ListId { get; set; }
    public TaskBoardType Type { get; set; }
    public int Id { get; set; }
}
