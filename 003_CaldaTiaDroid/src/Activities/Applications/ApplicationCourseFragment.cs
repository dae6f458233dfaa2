/*
 * Shows the details of the course selected in a shared ApplicationsViewModel and keeps them in
 * step with it. OnCreateView inflates the layout first, then subscribes to non-null SelectedCourse
 * values; each value fills the text fields, hides the sections whose values are blank, rebuilds
 * the fee list and binds the map. A second subscription mirrors IsBusy onto the host's refresh
 * loader and the link button. The click handler reads the current SelectedCourse and runs its
 * link's navigation command.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using ReactiveUI;
using ReactiveUI.AndroidX;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Applications;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Localization.Resources;
using CaldaTia.Droid.Adapters.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.ViewBinders;
using CaldaTia.Droid.Views;
using Square.Picasso;
using System.Reactive.Subjects;
using System.Reactive;

namespace CaldaTia.Droid.Activities.Applications
{
    internal sealed class ApplicationCourseFragment : ReactiveFragment<ApplicationsViewModel>
    {
        /// <summary>
        /// Owned by the host; this fragment only toggles its loader from IsBusy.
        /// </summary>
        private readonly SwipeRefreshLayout _swipeRefreshLayout;
        private View _view;
        
        /// <summary>
        /// Each view property calls FindViewById on _view at every access with no caching, so none
        /// of them can be used before OnCreateView assigns _view.
        /// </summary>
        private TextView QualificationTitle => _view.FindViewById<TextView>(CaldaTia.Droid.Resource.Id.QualificationTitle);
        private TextView DurationTitle => _view.FindViewById<TextView>(CaldaTia.Droid.Resource.Id.DurationTitle);
        private TextView StartDateTitle => _view.FindViewById<TextView>(CaldaTia.Droid.Resource.Id.StartDateTitle);
        private TextView EntryRequirementsTitle => _view.FindViewById<TextView>(CaldaTia.Droid.Resource.Id.EntryRequirementsTitle);
        private TextView FeesTitle => _view.FindViewById<TextView>(CaldaTia.Droid.Resource.Id.FeesTitle);
        private Button CourseDetailButtonLink => _view.FindViewById<Button>(CaldaTia.Droid.Resource.Id.CourseDetailButtonLink);
        private TextView Description => _view.FindViewById<TextView>(CaldaTia.Droid.Resource.Id.Description);
        private TextView StartPeriod => _view.FindViewById<TextView>(CaldaTia.Droid.Resource.Id.StartPeriod);
        private TextView Duration => _view.FindViewById<TextView>(CaldaTia.Droid.Resource.Id.Duration);
        private TextView QualificationName => _view.FindViewById<TextView>(CaldaTia.Droid.Resource.Id.QualificationName);
        private TextView Requirements => _view.FindViewById<TextView>(CaldaTia.Droid.Resource.Id.Requirements);
        private View FeesLayout => _view.FindViewById<View>(CaldaTia.Droid.Resource.Id.FeesLayout);
        private TextView TotalFee => _view.FindViewById<TextView>(CaldaTia.Droid.Resource.Id.TotalFee);
        private ListView FeesList => _view.FindViewById<ListView>(CaldaTia.Droid.Resource.Id.FeesList);
        private RelativeLayout QualificationNameLayout => _view.FindViewById<RelativeLayout>(CaldaTia.Droid.Resource.Id.QualificationNameLayout);
        private RelativeLayout StartDateLayout => _view.FindViewById<RelativeLayout>(CaldaTia.Droid.Resource.Id.StartDateLayout);
        private RelativeLayout DurationLayout => _view.FindViewById<RelativeLayout>(CaldaTia.Droid.Resource.Id.DurationLayout);
        private LinearLayout RequirementsLayout => _view.FindViewById<LinearLayout>(CaldaTia.Droid.Resource.Id.RequirementsLayout);
        private View MapView => _view.FindViewById<View>(CaldaTia.Droid.Resource.Id.MapView);
        
        /// <summary>
        /// The view model is passed in rather than created, so SelectedCourse and IsBusy come from
        /// whoever else holds it.
        /// </summary>
        public ApplicationCourseFragment(ApplicationsViewModel viewModel, SwipeRefreshLayout swipeRefreshLayout)
        {
            _swipeRefreshLayout = swipeRefreshLayout;
            ViewModel = viewModel;
        }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Must run before the subscriptions, because WhenAnyValue can emit the current value
            // at once and the handler reads views through _view.
            _view = inflater.Inflate(CaldaTia.Droid.Resource.Layout.ApplicationCourse, container, false);
            
            ViewModel.WhenAnyValue(x => 
                    x.SelectedCourse)
                .WhereNotNull()
                .Subscribe(async course =>
                {
                    Description.Text = course.Name;
                    QualificationName.Text = course.QualificationName;
                    Requirements.Text = course.Requirements;
                    StartPeriod.Text = course.StartPeriod;
                    Duration.Text = course.Duration;
                    // A blank or missing DisplayLabel falls back to the shared resource text: a
                    // label of "  " shows CourseDetailsButtonText, and a label of "Read more"
                    // shows as given.
                    CourseDetailButtonLink.Text = string.IsNullOrWhiteSpace(ViewModel.SelectedCourse?.CourseDetailsLink?.DisplayLabel) ? AppResources.CourseDetailsButtonText : ViewModel.SelectedCourse.CourseDetailsLink.DisplayLabel;
                    QualificationNameLayout.SetVisibility(!string.IsNullOrWhiteSpace(course.QualificationName));
                    RequirementsLayout.SetVisibility(!string.IsNullOrWhiteSpace(course.Requirements));
                    DurationLayout.SetVisibility(!string.IsNullOrWhiteSpace(course.Duration));
                    StartDateLayout.SetVisibility(!string.IsNullOrWhiteSpace(course.StartPeriod));

                    // The button is shown only when a link exists and reports IsValid, and it is
                    // hidden when there is no link.
                    if (ViewModel.SelectedCourse.CourseDetailsLink != null)
                    {
                        CourseDetailButtonLink.SetVisibility(course.CourseDetailsLink.IsValid);
                    }
                    else
                    {
                        CourseDetailButtonLink.SetVisibility(false);
                    }

                    // True only when Fees is non-null and has at least one item; a null Fees gives
                    // null == true, which is false, so the whole fee section is hidden.
                    var hasFees = course.Fees?.Items.Any() == true;
                    FeesLayout.SetVisibility(hasFees);

                    if (hasFees)
                    {
                        TotalFee.Text = course.TotalFee;

                        // A new adapter is built for every emitted course, replacing the previous
                        // fee rows.
                        var adapter = new NonRecyclingListAdapter<FeesDtoViewModel>(
                            course.Fees.Items,
                            (viewModel, parent) => FeeItemView.Create(viewModel, parent, true));

                        FeesList.Adapter = adapter;
                        ViewModel.SelectedCourse.Fees?.Items.SetAdjustHeightChangeListener(FeesList);
                    }

                    // Without a location the map view keeps whatever the previous course bound to
                    // it.
                    if (course.Location != null)
                    {
                        await MapWithLongAddressViewBinder.BindAsync(MapView, course.Location);
                    }
                });

            // Sets the fixed headings once per created view; it does not depend on course data.
            SetText();

            // WhenAnyValue also emits the current IsBusy, so the loader and button start in the
            // right state; the button is disabled while busy so navigation cannot start mid-load.
            ViewModel.WhenAnyValue(x => x.IsBusy)
                .Subscribe(isBusy =>
                {
                    _swipeRefreshLayout.ToggleLoader(isBusy);
                    CourseDetailButtonLink.Enabled = !isBusy;
                });

            SetEventHandlers();

            return _view;
        }

        /// <summary>
        /// Three headings get a trailing colon, while the requirements and fees headings are left
        /// without one.
        /// </summary>
        private void SetText()
        {
            QualificationTitle.Text = CaldaTia.Localization.Resources.AppResources.Qualification;
            QualificationTitle.AppendColon();

            StartDateTitle.Text = CaldaTia.Localization.Resources.AppResources.StartDate;
            StartDateTitle.AppendColon();

            DurationTitle.Text = CaldaTia.Localization.Resources.AppResources.Duration;
            DurationTitle.AppendColon();

            EntryRequirementsTitle.Text = CaldaTia.Localization.Resources.AppResources.EntryRequirements;

            FeesTitle.Text = CaldaTia.Localization.Resources.AppResources.Fees;
        }

        private void SetEventHandlers()
        {
            // The label is recomputed at click time with the same fallback as the displayed text
            // and passed to the command as its parameter.
            CourseDetailButtonLink.Click += (sender, args) =>
            {
                var buttonText = string.IsNullOrWhiteSpace(ViewModel.SelectedCourse.CourseDetailsLink.DisplayLabel) ? AppResources.CourseDetailsButtonText : ViewModel.SelectedCourse.CourseDetailsLink.DisplayLabel;
                ViewModel.SelectedCourse.CourseDetailsLink.NavigateToLinkCommand.ExecuteCommand(buttonText);
            };
        }
    }
}
