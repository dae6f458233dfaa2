/*
 * Android screen for searching people and picking among them in a paged list driven by
 * SearchGroupPeopleViewModel. OnCreate builds the view model from the Intent's navigation
 * parameters before the empty view, adapter, bindings and handlers read it. Row taps, avatar taps
 * and the toolbar done button each forward to a view model command, and the search box is bound
 * both ways to SearchTerm.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using CaldaTia.Core;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Dto.Groups;
using CaldaTia.Core.ViewModels.Groups;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Adapters.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Views;
using ReactiveUI;
using StudentEngage.Models.Dtos.Profile;
using System;

namespace CaldaTia.Droid.Activities.Groups
{
    [Activity(Label = "Search Group People", WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]
    class SearchGroupPeopleActivity : PagedListAppCompatActivityBase<SearchGroupPeopleViewModel, ApiProfileSummaryDtoViewModel, ApiProfileSummaryDTO>
    {
        private NonRecyclingListAdapter<ApiProfileSummaryDtoViewModel> _adapter;

        protected EditText SearchEditText => FindViewById<EditText>(Resource.Id.SearchEditText);
        protected LinearLayout CancelButtonLayout => FindViewById<LinearLayout>(Resource.Id.CancelButtonLayout);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Runs first with the screen's layout resource, ahead of any member that looks up
            // views.
            OnCreatePagedList(savedInstanceState, Resource.Layout.search_group_people_activity);



            ViewModel = new SearchGroupPeopleViewModel();
            // Parameters are read before EmptyViewTitle, EmptyViewDescription and Items are used
            // below.
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));

            ToolBarRightButton2 = AddRightToolBarTextButton()
                .GetDoneMenuButton();

            EmptyView.CustomizeEmptyView(ViewModel.EmptyViewTitle, ViewModel.EmptyViewDescription, Resource.Drawable.ic_result_profileimage);
            SetListView();

            SetBindings();
            SetEventHandlers();
        }

        private void SetListView()
        {

            // Rows are built from ViewModel.Items, and each row gets SelectProfileImage as its
            // callback.
            _adapter = new NonRecyclingListAdapter<ApiProfileSummaryDtoViewModel>(ViewModel.Items, (viewModel, parent) => new ProfileSummaryListViewItem(viewModel, this, parent, SelectProfileImage), null);
            ListView.Adapter = _adapter;
        }

        /// <summary>
        /// Receives a profile ID, whereas a row click hands the command a list position instead.
        /// </summary>
        private void SelectProfileImage(int profileID)
        {
            ViewModel.SelectProfileCommand.ExecuteCommand(profileID);
        }
        private void SetBindings()
        {
           
            //Bindings
            this.OneWayBind(ViewModel, vm => vm.IsDoneVisible, v => v.ToolBarRightButton2.Visibility, v => v.ToVisibility());
            // Two-way binding, so clearing the box in ClearSearchText also resets SearchTerm.
            this.Bind(ViewModel, vm => vm.SearchTerm, v => v.SearchEditText.Text);
            // Each IsLoading change turns the swipe-to-refresh indicator on or off.
            this.WhenAnyValue(x => x.ViewModel.IsLoading).Subscribe(ShowSwipeToRefreshProgress);
        }
        private void SetEventHandlers()
        {
            // Removing before adding keeps repeated calls from attaching a handler twice.
            ListView.ItemClick -= SelectItem;
            ListView.ItemClick += SelectItem;

            ToolBarRightButton2.Click -= SubmitSelection;
            ToolBarRightButton2.Click += SubmitSelection;

            CancelButtonLayout.Click -= ClearSearchText;
            CancelButtonLayout.Click += ClearSearchText;
        }
        private void ClearSearchText(object s, EventArgs e)
        {
            SearchEditText.Text = string.Empty;
        }

        private void SelectItem(object s, AdapterView.ItemClickEventArgs e)
        {
            // Zero-based row index, so the third row sends 2.
            ViewModel.SelectListItemCommand.ExecuteCommand(e.Position);
        }

        public  void SubmitSelection(object sender, EventArgs eventArgs)
        {
            // Takes no argument; the view model acts on its own current selection.
            ViewModel.SubmitCommand.ExecuteCommand();
        }

    }
}
