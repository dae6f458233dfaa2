/*
 * Page list tabs; Like is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.Home;

public enum PagesTab
{
    Like,
    Suggested ,
    Yours 
}
