/*
 * Top-left button choices; Hamburger is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.Base;

public enum TopLeftButtonState
{
    Hamburger,
    Back,
    None
}
