/*
 * Anonymous screen states; None is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.Main;

public enum AnonymousViewState
{
    None,
    Feed,
    Prospectus,
    Account

}
