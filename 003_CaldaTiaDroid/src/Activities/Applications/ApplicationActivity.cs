/*
 * Shows one application as one of four views chosen by the view model's ViewState: the details
 * list, a single offer, or a fragment for the course or a key date. OnCreate sets up the layout
 * and builds both fragments. It then subscribes Show to ViewState, passes in the navigation
 * parameter and starts the load. Tapping a row only calls SetViewState with the tapped item. Show
 * then reads SelectedApplication or SelectedOffer from the view model and rebuilds the matching
 * views.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using ReactiveUI;
using CaldaTia.Core;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Applications;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Views;
using CaldaTia.Droid.Views.Events;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Applications
{
    /// <summary>
    /// One of my applications (ApplicationsNavigationParameter's Id): its details with the course,
    /// the offers and the key dates; a tap shows the offer, or the course or key date in its fragment.
    /// </summary>
    [Activity(Label = "Application", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ApplicationActivity : AppCompatActivityBase<ApplicationsViewModel>, IHasApplicationDetails
    {
        public TextView CoursePriority { get; private set; }
        public TextView CourseName { get; private set; }
        public AutoHideTextView CourseCode { get; private set; }
        public TwoPartTextView CampusName { get; private set; }
        public TwoPartTextView ApplicationStatusAndResponse { get; private set; }
        public TwoPartTextView StartDate { get; private set; }
        public TwoPartTextView ApplicationDate { get; private set; }

        private View Details => FindViewById(Resource.Id.application_details);
        private LinearLayout Rows => FindViewById<LinearLayout>(Resource.Id.application_rows);
        private LinearLayout Offer => FindViewById<LinearLayout>(Resource.Id.application_offer);
        private View FragmentContainer => FindViewById(Resource.Id.application_fragment);

        private AndroidX.Fragment.App.Fragment _course, _event;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Created before base.OnCreate runs, so the base activity already has a view model
            // during its own creation.
            ViewModel = new ApplicationsViewModel();
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_application);
            // Both fragments are built once and reused on every switch; the course fragment is
            // given the page's SwipeRefreshLayout.
            _course = new ApplicationCourseFragment(ViewModel, FindViewById<SwipeRefreshLayout>(Resource.Id.application_refresh));
            _event = new ApplicationEventFragment(ViewModel);

            // Subscribed before the load starts, so every state the load sets reaches Show;
            // WhenAnyValue also emits the current state at once.
            this.WhenAnyValue(x => x.ViewModel.ViewState).Subscribe(Show);
            // Set before ExecuteLoadCommand, so the load runs with the application this parameter
            // names.
            ViewModel.NavigationParameter = new NavigationParameterStore(Intent).Get<ApplicationsNavigationParameter>();
            ViewModel.ExecuteLoadCommand();
        }

        private void Show(ApplicationsViewState state)
        {
            // At most one of the three areas is visible at a time; the course and event states
            // share the fragment container.
            Details.SetVisibility(state == ApplicationsViewState.ShowApplication);
            Offer.SetVisibility(state == ApplicationsViewState.ShowOffer);
            FragmentContainer.SetVisibility(state == ApplicationsViewState.ShowCourse || state == ApplicationsViewState.ShowEvent);
            switch (state)
            {
                case ApplicationsViewState.ShowApplication:
                    var application = ViewModel.SelectedApplication;
                    ApplicationDetailsSetter.SetApplicationDetails(this, application);
                    // Rows are rebuilt from scratch each time this state is shown, so repeated
                    // visits do not stack duplicate rows.
                    Rows.RemoveAllViews();
                    if (application.Course != null)
                        AddRow(Rows, new Button(this) { Text = AppResources.CourseDetails }, () => ViewModel.SetViewState(ApplicationsViewState.ShowCourse, application.Course));
                    foreach (var offer in application.Offers)
                        AddRow(Rows, new OfferItemView(offer, this, Rows).View, () => ViewModel.SetViewState(ApplicationsViewState.ShowOffer, offer));
                    // Section headers get no tap action, so only data items open the key-date
                    // fragment.
                    foreach (var keyDate in application.SectionedEvents)
                        AddRow(Rows, new EventItemView(keyDate, this, Rows).View, keyDate.ItemType != SectionedListItemType.DataItem ? null
                            : () => ViewModel.SetViewState(ApplicationsViewState.ShowEvent, keyDate));
                    break;
                case ApplicationsViewState.ShowOffer:
                    var selected = ViewModel.SelectedOffer;
                    Offer.RemoveAllViews();
                    AddRow(Offer, new OfferItemView(selected, this, Offer).View);
                    // The offer page shows the offer row first, then its status, details and
                    // conditions as plain text rows in that order.
                    foreach (var text in new[] { selected.Status, selected.Details, selected.Conditions })
                        AddRow(Offer, new TextView(this) { Text = text });
                    break;
                case ApplicationsViewState.ShowCourse:
                case ApplicationsViewState.ShowEvent:
                    // Replace swaps whatever is in the container for the reused instance of the
                    // requested fragment.
                    SupportFragmentManager.BeginTransaction()
                        .Replace(Resource.Id.application_fragment, state == ApplicationsViewState.ShowCourse ? _course : _event)
                        .Commit();
                    break;
            }
        }

        private static void AddRow(ViewGroup parent, View row, Action tapped = null)
        {
            // Rows without an action get no click handler and do nothing when tapped.
            if (tapped != null)
                row.Click += (s, e) => tapped();
            parent.AddView(row);
        }
    }
}
