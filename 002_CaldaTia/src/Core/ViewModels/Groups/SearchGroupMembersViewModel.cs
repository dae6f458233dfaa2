/*
 * Configures a screen that searches the members of one group. The constructor only shows a back
 * button. ReadNavigationParameter copies the group, the search mode and the selected ids from the
 * navigation store, then picks the toolbar title from the search mode. Call it before GroupId,
 * SearchType or the title are used.
 */
namespace CaldaTia.Core.ViewModels.Groups
{
    using ReactiveUI;
    using ReactiveUI.Fody.Helpers;
    using ReactiveUI.Legacy;

    using CaldaTia.Core.Environment;
    using CaldaTia.Core.NavigationParameters;
    using CaldaTia.Core.Localisation;
    using CaldaTia.Core.ViewModels.Base;

    using CaldaTia.Localization.Resources;

    /// <summary>
    /// Search Group Members View Model
    /// </summary>
    public class SearchGroupMembersViewModel : ViewModelBase
    {
        #region Base Properties

        /// <summary>
        /// Gets EmptyViewTitle
        /// </summary>
        public override string EmptyViewTitle => Lang.Get(Strings.NoGroupMembersFound);

        #endregion Base Properties

        [Reactive]
        public int GroupId { get; set; }

        [Reactive]
        public MemberSearchType SearchType { get; set; }

        /// <summary>
        /// This is a public field rather than a property, so assigning a new collection in
        /// ReadNavigationParameter raises no change notification. The ReactiveList created here is
        /// only a default until then.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<int> SelectedIds = new ReactiveList<int>();

        /// <summary>
        /// Constructor
        /// </summary>
        public SearchGroupMembersViewModel()
        {
            this.TopLeftButtonState = TopLeftButtonState.Back;
        }

        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var param = store.Get<SearchGroupMembersNavigationParameter>();
            this.GroupId = param.GroupId;
            this.SearchType = param.SearchType;
            // This assigns the parameter's own collection, so ids added or removed here are seen
            // by anything else holding that same parameter object.
            this.SelectedIds = param.SelectedIds;

            switch (this.SearchType)
            {
                case MemberSearchType.People:
                    this.ToolBarTitle = Lang.Get(Strings.FindUsers);
                    break;
                case MemberSearchType.Groups:
                    this.ToolBarTitle = Lang.Get(Strings.GroupsTitle);
                    break;
                case MemberSearchType.GroupAdminsToAdd:
                case MemberSearchType.GroupAdminsToRemove:
                    this.ToolBarTitle = Lang.Get(Strings.GroupAdmins);
                    break;
                // Any mode not listed above, including future ones, gets the group members title.
                default:
                    this.ToolBarTitle = Lang.Get(Strings.group_members);
                    break;
            }
        }
    }
}
