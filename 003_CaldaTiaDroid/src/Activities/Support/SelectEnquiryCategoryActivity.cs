/*
 * Shows a paged, searchable list of enquiry categories for the user to choose from. It builds its
 * view model from the launching intent, sets up an empty-state view, and fills the list through a
 * non-recycling adapter with one SelectEnquiryCategoryView per item in ViewModel.Items. ReactiveUI
 * bindings link item taps, the toolbar Done button and the loading state to the view model.
 */
using System;
using System.Reactive.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Core.ViewModels.Support;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Adapters.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Views.Support;

namespace CaldaTia.Droid.Activities.Support
{
    [Activity(Label = nameof(SelectEnquiryCategoryActivity), WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]
    internal class SelectEnquiryCategoryActivity : PagedListAppCompatActivityBase<SelectEnquiryCategoryViewModel, LogEnquiryDtoViewModel, EnquiryDto>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Runs before ListView, EmptyView and the toolbar are used below.
            OnCreatePagedList(savedInstanceState, Resource.Layout.activity_base_searchable_list);

            ViewModel = new SelectEnquiryCategoryViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));

            // Stores the Done button before SetBindings runs, because the bindings target
            // ToolBarRightButton2.
            ToolBarRightButton2 = AddRightToolBarTextButton().GetDoneMenuButton();

            EmptyView.CustomizeEmptyView(ViewModel.EmptyViewTitle, ViewModel.EmptyViewDescription, Resource.Drawable.ic_empty_magnifying_glass);

            // The adapter reads ViewModel.Items directly, so the list reflects that collection.
            ListView.Adapter = new NonRecyclingListAdapter<LogEnquiryDtoViewModel>(ViewModel.Items, (viewModel, parent) => new SelectEnquiryCategoryView(viewModel, this, parent));
            
            SetBindings();
        }

        private void SetBindings()
        {
            // The add and remove delegates ignore the supplied handler and attach SelectItem
            // instead. As a result, taps run the command through SelectItem.
            var itemClicked = Observable.FromEventPattern<Android.Widget.AdapterView.ItemClickEventArgs>(
                x => ListView.ItemClick += SelectItem,
                x => ListView.ItemClick -= SelectItem);

            // Done is shown or hidden as IsDoneVisible changes, converted through ToVisibility.
            this.OneWayBind(ViewModel, vm => vm.IsDoneVisible, v => v.ToolBarRightButton2.Visibility, v => v.ToVisibility());
            this.BindCommand(ViewModel, v => v.SelectListItemCommand, v => v.ListView, itemClicked);
            this.BindCommand(ViewModel, v => v.SubmitCommand, v => v.ToolBarRightButton2);
            // IsLoading controls the swipe-to-refresh progress indicator.
            this.WhenAnyValue(x => x.ViewModel.IsLoading).Subscribe(ShowSwipeToRefreshProgress);
        }

        private void SelectItem(object s, Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            // The tapped row's position is the command parameter.
            ViewModel.SelectListItemCommand.ExecuteCommand(e.Position);
        }
    }
}
