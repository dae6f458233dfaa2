/*
 * Shows the event selected in a shared ApplicationsViewModel. OnCreateView inflates the layout,
 * lets ReactiveUI's WireUpControls fill the view properties from the inflated views, then
 * subscribes SetEventData to SelectedEvent. SetEventData fills the date, type and time, shows the
 * requirement and support-need rows only when they have items, and finally binds the map.
 */
using System;
using AndroidX.SwipeRefreshLayout.Widget;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using ReactiveUI;
using ReactiveUI.AndroidX;
using CaldaTia.Localization.Resources;
using CaldaTia.Core.ViewModels.Applications;
using System.Linq;
using CaldaTia.Droid.Infrastructure.Extensions;

using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.ViewBinders;

namespace CaldaTia.Droid.Activities.Applications
{
    internal sealed class ApplicationEventFragment : ReactiveFragment<ApplicationsViewModel>
    {
        private View _view;

        private View MapWithAddress => _view.FindViewById<View>(Resource.Id.MapWithAddress);

        /// <summary>
        /// These settable properties are assigned by WireUpControls, which matches each property
        /// name to a view id in the layout.
        /// </summary>
        private TextView EventType { get; set; }
        public TextView StartDate { get; set; }
        public TextView StartHourText { get; set; }
        public TextView YearText { get; set; }

        private GridLayout RequirementsLayout {  get; set; }

        private GridLayout SupportNeedRequirementsLayout { get; set; }

        private TextView SupportNeedRequirementText { get; set; }

        private TextView SupportNeedRequirementLabel { get; set; }

        private TextView RequirementsText { get; set; }

        private TextView RequirementsLabel { get; set; }

        public ApplicationEventFragment(ApplicationsViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.ApplicationEvent, container, false);

            // Must run before the subscription and SetText, since both write through the
            // properties it assigns.
            this.WireUpControls(_view);

            // WhenAnyValue emits the current value at once, which may be null; SetEventData
            // ignores null, leaving the views unchanged.
            ViewModel.WhenAnyValue(x => x.SelectedEvent)
                .Subscribe(SetEventData);

            SetText();

            return _view;
        }

        private void SetText()
        {
            RequirementsLabel.Text = AppResources.Requirements;
            RequirementsLabel.AppendColon();

            SupportNeedRequirementLabel.Text = CaldaTia.Localization.Resources.AppResources.SupportNeeds;
            SupportNeedRequirementLabel.AppendColon();
        }

        private async void SetEventData(EventDtoViewModel x)
        {
            if (x == null)
            {
                return;
            }

            StartDate.Text = x.StartTime.ToFullMonthDateString();

            EventType.Text = x.EventType;

            StartHourText.Text = x.StartTimeText;
            // The label and time are joined with no separator, for example StartTime followed
            // directly by the time text.
            StartHourText.ContentDescription = AppResources.StartTime + x.StartTimeText;

            // Null Requirements gives a null bool?, which counts as not true, so the row is hidden
            // and its text is not set.
            var hasRequirements = x.Requirements?.Items.Count > 0;
            RequirementsLayout.SetVisibility(hasRequirements);
            if (hasRequirements == true)
            {
                // Descriptions are joined comma-separated, so items "A" and "B" show as "A, B".
                RequirementsText.Text = string.Join(", ", x.Requirements.Items.Select(y => y.Description));
            }

            var hasSupportNeedRequirements = x.SupportNeedRequirements?.Items.Count > 0;
            SupportNeedRequirementsLayout.SetVisibility(hasSupportNeedRequirements);
            if (hasSupportNeedRequirements == true)
            {
                SupportNeedRequirementText.Text = string.Join(", ", x.SupportNeedRequirements.Items.Select(y => y.Description));
            }

            // Awaited last, so all text fields are already filled while the map loads.
            await MapWithLongAddressViewBinder.BindAsync(MapWithAddress, x.Location);
        }
    }
}
