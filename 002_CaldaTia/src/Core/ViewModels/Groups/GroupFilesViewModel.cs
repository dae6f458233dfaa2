/*
 * Configures the group files page with a back button, a group-files title and a no-files
 * empty-view text.
 */
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Groups
{
    public class GroupFilesViewModel : ViewModelBase
    {
        public override string EmptyViewTitle => AppResources.NoFilesFound;

        public GroupFilesViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;
            ToolBarTitle = AppResources.GroupFiles;
        }
    }
}
