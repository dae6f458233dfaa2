/*
 * Shows the user's support enquiries in a list with refresh. OnCreatePagedList sets up the base
 * list screen from the layout; then the view model's Items feed a BasicRecyclerViewAdapter whose
 * taps go to NavigateToEnquiriesDetails. The floating button takes its text from the view model
 * and runs NavigateToLogEnquiryCommand. The empty view gets the view model's title and description
 * with an icon.
 */
using Android.App;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ReactiveUI;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Core.ViewModels.Support;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Adapters;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Views.Support;

namespace CaldaTia.Droid.Activities.Support
{
    /// <summary>
    /// My support enquiries, a page at a time; tapping one opens its conversation, the button below
    /// logs a new one.
    /// </summary>
    [Activity(Label = "SupportEnquiriesActivity")]
    public class SupportEnquiriesActivity : PagedListAppCompatActivityBase<SupportEnquiriesViewModel, SupportEnquiriesDtoViewModel, EnquiryDetailDto>
    {
        public Button FloatingButton { get; set; }
        /// <summary>
        /// Looked up with FindViewById on every access rather than cached.
        /// </summary>
        RecyclerView List => FindViewById<RecyclerView>(Resource.Id.list);

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            // The view model is assigned only after this base call, so nothing in it is available
            // while the base screen is being set up.
            OnCreatePagedList(savedInstanceState, Resource.Layout.activity_basic_list_with_refresh);
            ViewModel = new SupportEnquiriesViewModel();
            FloatingButton.Text = ViewModel.FloatingButtonText;
            List.SetLayoutManager(new LinearLayoutManager(this));
            List.SetAdapter(new BasicRecyclerViewAdapter<SupportEnquiriesDtoViewModel, SupportEnquiryItemView>(
                ViewModel.Items, Resource.Layout.support_enquiry_item_view, ViewModel.NavigateToEnquiriesDetails));
            this.BindCommand(ViewModel, v => v.NavigateToLogEnquiryCommand, v => v.FloatingButton);
            // EmptyView comes from the paged-list base; only its title, description and drawable
            // are set here.
            EmptyView.CustomizeEmptyView(ViewModel.EnquiriesEmptyViewTitle, ViewModel.EmptyViewDescription, Resource.Drawable.app_icon_empty_faq);
        }
    }
}
