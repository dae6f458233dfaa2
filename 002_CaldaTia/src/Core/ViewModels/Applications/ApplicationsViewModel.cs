/*
 * Loads the user's applications from the edge data service and shows the one whose
 * SmsApplicationId matches NavigationParameter.Id. If that application is missing, the unit of
 * work is aborted with an error. SetViewState switches between the application and its course,
 * offer and event sub-views, setting the toolbar title and the selected item for each. GoBack
 * returns from any sub-view to the application view. IsBusy follows the course-details link
 * command while it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.Applications;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;
using DynamicData;
using Microsoft.Maui.Devices;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Applications
{
    public class ApplicationsViewModel : LoadableListViewModelBase<ApplicationDtoViewModel, ApplicationDTO>
    {
        [Reactive]
        public ApplicationsViewState ViewState { get; set; }

        [Reactive]
        public ApplicationDtoViewModel SelectedApplication { get; set; }

        [Reactive]
        public CourseDtoViewModel SelectedCourse { get; set; }

        [Reactive]
        public OfferDtoViewModel SelectedOffer { get; set; }

        [Reactive]
        public EventDtoViewModel SelectedEvent { get; set; }

        [Reactive]
        public ApplicationsNavigationParameter NavigationParameter { get; set; }

        public ApplicationsViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;

            // SmsApplicationId is the key for the internal item list. The lookup below matches on
            // the same field.
            SetUpInternalData(x => x.SmsApplicationId);

            // This runs every time IsDataLoaded becomes true, so a reload selects the application
            // again.
            this.WhenAnyValue(x => x.IsDataLoaded)
                .WhereTrue()
                .Subscribe(async loaded =>
                {
                     // The Id is compared as text: Id 42 matches only the SmsApplicationId "42". A
                     // null InternalItems or Items gives null here, which leads to the abort
                     // below.
                     var application = InternalItems
                            ?.Items
                            ?.FirstOrDefault(a => a.SmsApplicationId == NavigationParameter.Id.ToString());

                     
                     if (application == null)
                     {
                         await NavigationService.AbortUnitOfWork(AppResources.Error, AppResources.ApplicationNotFoundMessage, true);
                         return;
                     }

                     var applicationViewModel = new ApplicationDtoViewModel(application);

                     SetViewState(ApplicationsViewState.ShowApplication, applicationViewModel);
                });

            // The chain is followed again whenever SelectedCourse changes, so IsBusy tracks the
            // link command of the course currently selected.
            this.WhenAnyObservable(x => x.SelectedCourse.CourseDetailsLink.NavigateToLinkCommand.IsExecuting)
                .Subscribe(x => IsBusy = x);
        }

        /// <summary>
        /// A selectedEntity that is null or of another type still changes the title and the state,
        /// but keeps the earlier selection. GoBack relies on this to return without losing
        /// SelectedApplication.
        /// </summary>
        public void SetViewState(ApplicationsViewState viewState, ReactiveObject selectedEntity = null)
        {
            switch (viewState)
            {
                case ApplicationsViewState.ShowApplication:
                    ToolBarTitle = AppResources.TitleApplications;
                    if (selectedEntity is ApplicationDtoViewModel applicationToShow)
                    {
                        SelectedApplication = applicationToShow;
                    }
                    break;
                case ApplicationsViewState.ShowCourse:
                    ToolBarTitle = AppResources.CourseDetails;
                    if (selectedEntity is CourseDtoViewModel courseToShow)
                    {
                        SelectedCourse = courseToShow;
                    }
                    break;
                case ApplicationsViewState.ShowOffer:
                    ToolBarTitle = AppResources.Offer;
                    if (selectedEntity is OfferDtoViewModel offerToShow)
                    {
                        SelectedOffer = offerToShow;
                    }
                    break;
                case ApplicationsViewState.ShowEvent:
                    ToolBarTitle = AppResources.KeyDates;
                    if (selectedEntity is EventDtoViewModel eventToShow)
                    {
                        SelectedEvent = eventToShow;
                    }
                    break;
            }

            // ViewState is set after the title and the selection, so anything reacting to
            // ViewState already sees them updated.
            ViewState = viewState;
        }

        protected override async Task<IEnumerable<ApplicationDTO>> GetItemsAsync(CancellationToken ct)
        {
            var requestParameter = new ApplicationsDTO();

            var applicationsTemp =
                await AppEnvironment.Current.EdgeDataService.GetEdgeDataTask<ApplicationsDTO>(requestParameter, "applications", true);

            // A null response becomes an empty array, so the loader never gets null.
            return applicationsTemp?.Applications ?? new ApplicationDTO[] { };
        }
        
        /// <summary>
        /// The result is false only on Android when leaving a sub-view. In every other case it is
        /// true.
        /// </summary>
        public override Task<Boolean> GoBack()
        {
            if (ViewState != ApplicationsViewState.ShowApplication)
            {
                SetViewState(ApplicationsViewState.ShowApplication);

                if (DeviceInfo.Platform == DevicePlatform.Android)
                {
                    return Task.FromResult(false);
                }
            }

            return Task.FromResult(true);
        }
    }
}
