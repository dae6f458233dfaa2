using System.Reactive;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Home;

namespace CaldaTia.Core.ViewModels.Dto.Home
{
    /// <summary>
    /// A suggested group card. Tapping it opens the groups screen on its Suggested tab, where the
    /// group can be joined.
    /// </summary>
    public class BasicGroupDtoViewModel : MappedViewModel<BasicGroupDtoViewModel, BasicGroup>
    {
        private readonly string _name;
        private readonly string _description;

        public int GroupId { get; }

        public string ImageUrl { get; }

        [Reactive] public string Name { get; private set; }

        [Reactive] public string Description { get; private set; }

        public ReactiveCommand<Unit, Unit> NavigateToSuggestedGroupsCommand { get; }

        public BasicGroupDtoViewModel(BasicGroup g)
        {
            GroupId = g.GroupId;
            ImageUrl = g.ImageUrl;
            _name = g.Name;
            _description = g.Description;
            UpdateLocalizedText();

            NavigateToSuggestedGroupsCommand = ReactiveCommand.Create(() =>
            {
                NavigationService.NavigateTo(AppPage.Groups, new GroupsNavigationParameter { SelectedTab = GroupsTab.Suggested });
            });
        }

        /// <summary>
        /// Sets the shown texts again from the group, so the card redraws after a language change.
        /// A group without a description shows an empty one.
        /// </summary>
        public void UpdateLocalizedText()
        {
            Name = _name;
            Description = _description ?? string.Empty;
            this.RaisePropertyChanged(nameof(Name));
            this.RaisePropertyChanged(nameof(Description));
        }
    }
}
