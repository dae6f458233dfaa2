/*
 * Wraps one suggested page for display and gives it a command that opens the Pages screen on its
 * Suggested tab.
 */
using System;
using ReactiveUI;
using Newtonsoft.Json;
using System.Reactive;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Home;

namespace CaldaTia.Core.ViewModels.Dto.Explore
{
    public class SuggestedPageDtoViewModel : MappedViewModel<SuggestedPageDtoViewModel, BasicPage>
    {
        public int PageId { get; }

        public string Name { get; }

        public string Description { get; }

        public string ImageUrl { get; }

        public ReactiveCommand<Unit, Unit> NavigateToSuggestedPagesCommand { get; set; }

        public SuggestedPageDtoViewModel(BasicPage p)
        {
            this.PageId = p.PageId;
            this.Name = p.Name;
            // A null or empty description is replaced by a localized placeholder text, so the card
            // does not show a blank description.
            this.Description = !String.IsNullOrEmpty(p.Description) ? p.Description : Localization.Resources.AppResources.PagesInformationDummyText;
            this.ImageUrl = p.ImageUrl;

            // The command does not pass PageId. Every suggested page opens the same Pages screen
            // with the Suggested tab selected.
            NavigateToSuggestedPagesCommand = ReactiveCommand.Create(() =>
            {
                var navigationparameter = new NavigationParameters.PagesNavigationParameter
                {
                    SelectedTab = PagesTab.Suggested
                };
                NavigationService.NavigateTo(AppPage.Pages, navigationparameter);
            });
        }
    }
}
