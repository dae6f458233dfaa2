/*
 * Plain data holder pairing a tab's title with its icon name.
 */
namespace CaldaTia.Core.ViewModels.Main
{
    public class BottomTabItem
    {
        public string Title { get; set; }
        public string Icon { get; set; }
    }
}
