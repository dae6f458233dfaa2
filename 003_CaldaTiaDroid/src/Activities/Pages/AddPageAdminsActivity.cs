/*
 * Lets the user pick a page's admins. Search asks the view model for suggestions for the box's
 * text, then gives the list a new adapter over ViewModel.Suggester.SuggestedUsers. Each row is a
 * check box. Its click toggles the user in the view model, then redraws both the box and the text
 * listing the chosen names, so the view model holds the selection and the screen only reflects it.
 * OK hands the choice back through DoneCommand.
 */
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ReactiveUI;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.ViewModels.Pages;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Pages
{
    /// <summary>
    /// Choosing a page's admins (AppPage.AddPageAdmin, for a result): the users suggested for the
    /// search, each checked when chosen, the chosen admins' names, and OK to hand them back.
    /// </summary>
    [Activity(Label = "Page admins", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AddPageAdminsActivity : SearchActivityBase<AddPageAdminsViewModel>
    {
        public TextView PageAdminsChosen { get; set; }
        public RecyclerView PageAdminsSuggested { get; set; }
        public Button PageAdminsDoneButton { get; set; }

        protected override void OnCreate(Bundle bundle)
        {
            // This calls the base overload with the layout id, not base.OnCreate(bundle) directly.
            OnCreate(bundle, Resource.Layout.activity_add_page_admins);
            ViewModel = new AddPageAdminsViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));
            SearchEditText.Hint = AppResources.Search;
            PageAdminsSuggested.SetLayoutManager(new LinearLayoutManager(this));
            PageAdminsDoneButton.Text = AppResources.OK;
            // Binds the OK button to DoneCommand, so the button follows the command's availability
            // and runs it on click.
            this.BindCommand(ViewModel, vm => vm.DoneCommand, v => v.PageAdminsDoneButton);
            // Runs one search at start, with whatever text the box holds.
            Search();
        }

        public override async void Search()
        {
            await ViewModel.Suggest(SearchEditText.Text);
            // A new adapter is made after every search, so every row is bound again against the
            // current selection.
            PageAdminsSuggested.SetAdapter(new TabListAdapter<UserProfileSummaryDTO>(ViewModel.Suggester.SuggestedUsers, Resource.Layout.page_admin_item,
                view => new AdminRowHolder(view, this), (holder, user, position) => ((AdminRowHolder)holder).Show(user)));
            ShowChosen();
        }

        /// <summary>
        /// The chosen names are joined with ", ", for example "A, B"; with nobody chosen, the text
        /// is empty.
        /// </summary>
        private void ShowChosen() => PageAdminsChosen.Text = string.Join(", ", ViewModel.Selection.GetUsers().Select(u => u.DisplayName));

        private class AdminRowHolder : RecyclerView.ViewHolder
        {
            private readonly CheckBox _box;
            private readonly AddPageAdminsActivity _screen;
            private UserProfileSummaryDTO _user;

            public AdminRowHolder(View view, AddPageAdminsActivity screen) : base(view)
            {
                // The row layout's root must be a CheckBox, or this cast throws.
                _box = (CheckBox)view;
                _screen = screen;
                _box.Click += (s, e) =>
                {
                    // The toggle happens first; Show then reads the checked state back from
                    // IsChosen, so the box matches the view model rather than its own click.
                    screen.ViewModel.ToggleUser(_user);
                    Show(_user);
                    screen.ShowChosen();
                };
            }

            public void Show(UserProfileSummaryDTO user)
            {
                // The user is remembered so that the click handler acts on the user this recycled
                // row currently shows.
                _user = user;
                _box.Text = user.DisplayName;
                _box.Checked = _screen.ViewModel.IsChosen(user);
            }
        }
    }
}
