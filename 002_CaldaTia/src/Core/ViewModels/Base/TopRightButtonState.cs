/*
 * Top-right button choices; Support is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.Base;

public enum TopRightButtonState
{
    Support,
    Search,
    Options,
    Add,
    Delete,
    Done
}
