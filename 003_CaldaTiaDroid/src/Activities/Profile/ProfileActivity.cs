/*
 * Drives the profile screen from one ProfileViewModel, shared with the About fragment, the posts
 * list and the hobby list. ViewState picks which part is visible: the header with About or Posts,
 * or one edit panel. That choice and the tab strip are kept in step through SelectTab and the
 * TabSelected handler. SetBindings runs only after the adapters and both tabs exist, because its
 * ViewState observer selects a tab at once. A cropped photo comes back through OnActivityResult
 * and is uploaded as a base64 string, and the profile is refreshed after that.
 */
using System;
using System.Reactive.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ReactiveUI;
using CaldaTia.Core;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.Services;
using CaldaTia.Core.ViewModels.Dto.Feed;
using CaldaTia.Core.ViewModels.Profile;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Infrastructure.Listeners;
using CaldaTia.Droid.Views.Feed;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Profile
{
    /// <summary>
    /// A person's profile (ProfileViewModel): the header with the blue button and menu that follow
    /// the connection state, the counts that open groups, pages and connections, the About tab
    /// (ProfileAboutFragment) and the Posts tab (FeedListItem rows); on the user's own profile the
    /// edit states: name, privacy, photo (camera or gallery, then the crop screen), bio and hobbies.
    /// </summary>
    [Activity(Label = "Profile", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ProfileActivity : AppCompatActivityBase<ProfileViewModel>, IFeedActivity
    {
        /// <summary>
        /// These properties look the view up on every access, so each use is a FindViewById call
        /// and needs the layout set first.
        /// </summary>
        private TextView NameView => FindViewById<TextView>(Resource.Id.profile_name);
        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.profile_image);
        private Button BlueButton => FindViewById<Button>(Resource.Id.profile_blue_button);
        private View MenuButton => FindViewById(Resource.Id.profile_menu_button);
        private TextView ConnectionsView => FindViewById<TextView>(Resource.Id.profile_connections);
        private TextView GroupsView => FindViewById<TextView>(Resource.Id.profile_groups);
        private TextView PagesView => FindViewById<TextView>(Resource.Id.profile_pages);
        private AccessibleTabLayout Tabs => FindViewById<AccessibleTabLayout>(Resource.Id.profile_tabs);
        private RecyclerView Posts => FindViewById<RecyclerView>(Resource.Id.profile_posts);
        private Button ActionButton => FindViewById<Button>(Resource.Id.profile_action_button);
        private EditText DisplayNameField => FindViewById<EditText>(Resource.Id.profile_display_name_field);
        private CheckBox PrivateBox => FindViewById<CheckBox>(Resource.Id.profile_private);
        private EditText BioField => FindViewById<EditText>(Resource.Id.profile_bio_field);
        private Button SaveNameButton => FindViewById<Button>(Resource.Id.profile_save_display_name);
        private Button EditBioButton => FindViewById<Button>(Resource.Id.profile_edit_bio);
        private Button AddInterestButton => FindViewById<Button>(Resource.Id.profile_add_interest);
        private Button SaveButton => FindViewById<Button>(Resource.Id.profile_save);
        private TextView BioLimitView => FindViewById<TextView>(Resource.Id.profile_bio_limit);
        private RecyclerView Hobbies => FindViewById<RecyclerView>(Resource.Id.profile_hobbies);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The view model is created before base.OnCreate, so it already exists while the base
            // class runs.
            ViewModel = new ProfileViewModel();
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_profile);
            // The profile id comes first: the About tab loads the hobbies of that profile as it is made.
            ViewModel.SetNavigationParameter(new NavigationParameterStore(Intent).Get<ProfileNavigationParameter>());

            // The fragment receives this same view model instance, so edits made there and here
            // act on one state.
            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.profile_about_container, new ProfileAboutFragment(ViewModel)).Commit();

            Posts.SetLayoutManager(new LinearLayoutManager(this));
            // The bind callback only calls Initialise, passing neither the item nor the position.
            // Each row gets this activity as its IFeedActivity and FeedName.Profile.
            Posts.SetAdapter(new TabListAdapter<FeedPostDtoViewModel>(ViewModel.Feed, Resource.Layout.feed_list_item,
                view => new FeedListItem(view, this, FeedName.Profile), (holder, item, position) => ((FeedListItem)holder).Initialise()));
            // The scroll listener gets the view model so scrolling near the end can ask it for
            // more posts.
            Posts.AddOnScrollListener(new RecyclerViewLoadMoreScrollListener(ViewModel));

            Hobbies.SetLayoutManager(new LinearLayoutManager(this));
            Hobbies.SetAdapter(new TabListAdapter<HobbyOrInterestViewModel>(ViewModel.HobbiesAndInterests.Items, Resource.Layout.profile_interest_row,
                view => new TextRowHolder(view, position =>
                {
                    // XOR with true flips the flag: selected becomes unselected and back. Only
                    // that row is then redrawn.
                    ViewModel.HobbiesAndInterests.Items[position].IsSelected ^= true;
                    Hobbies.GetAdapter().NotifyItemChanged(position);
                }),
                (holder, item, position) =>
                {
                    // The row's text view is cast to CheckBox, so profile_interest_row must hold a
                    // CheckBox in that place, or binding throws InvalidCastException.
                    var box = (CheckBox)((TextRowHolder)holder).Text;
                    box.Text = item.Display;
                    box.Checked = item.IsSelected;
                }));

            // About is added at position 0 and Posts at 1, the positions SelectTab uses.
            Tabs.AddTab(Tabs.NewTab().SetText(ViewModel.AboutText));
            Tabs.AddTab(Tabs.NewTab().SetText(ViewModel.PostsText));
            Tabs.TabSelected += (s, e) =>
            {
                // Only the owner or a connection may switch; the tab then follows the view state again.
                if ((e.Tab.Position == 1) != (ViewModel.ViewState == ProfileViewState.Feed))
                    ViewModel.SwitchTabCommand.Execute().Catch(Observable.Return(System.Reactive.Unit.Default)).Subscribe(_ => SelectTab(ViewModel.ViewState));
            };

            EditBioButton.Text = AppResources.Bio;
            AddInterestButton.Text = AppResources.HobbiesAndInterests;
            FindViewById<Button>(Resource.Id.profile_take_photo).Text = AppResources.TakePhoto;
            FindViewById<Button>(Resource.Id.profile_choose_photo).Text = AppResources.ChooseExistingPhoto;
            // Both photo buttons share one PhotoProviderService built on the view model; each
            // click awaits GetPhoto in the chosen mode.
            var photos = new PhotoProviderService(ViewModel);
            FindViewById(Resource.Id.profile_take_photo).Click += async (s, e) => await photos.GetPhoto(PhotoProviderService.Mode.Camera);
            FindViewById(Resource.Id.profile_choose_photo).Click += async (s, e) => await photos.GetPhoto(PhotoProviderService.Mode.Gallery);

            // Runs after the tabs are added, so the first ViewState value can select an existing
            // tab.
            SetBindings();
        }

        /// <summary>
        /// Binds every view to the view model. Values read once, such as IsPrivacySettingVisible,
        /// are not re-observed after creation.
        /// </summary>
        private void SetBindings()
        {
            this.OneWayBind(ViewModel, vm => vm.DisplayName, v => v.NameView.Text);
            // The default image is passed with each URL for LoadMediumCircularImage to use.
            this.WhenAnyValue(x => x.ViewModel.ImageUrl).Subscribe(url => ImageView.LoadMediumCircularImage(url, Resource.Drawable.default_profile_image));
            this.OneWayBind(ViewModel, vm => vm.BlueButtonText, v => v.BlueButton.Text);
            // The button is enabled by the connection state alone (IsBlueButtonEnabled), not by the command.
            BlueButton.Click += (s, e) => ViewModel.BlueButtonCommand.ExecuteCommand();
            this.WhenAnyValue(x => x.ViewModel.IsBlueButtonEnabled).Subscribe(enabled => BlueButton.Enabled = enabled);
            // Visibility follows a bool through the SetVisibility extension, the same way for the
            // counts, buttons and panels below.
            this.WhenAnyValue(x => x.ViewModel.IsTopRightMenuVisible).Subscribe(MenuButton.SetVisibility);
            this.BindCommand(ViewModel, vm => vm.TopRightMenuButtonCommand, v => v.MenuButton);

            // One flag shows or hides all three counts together.
            this.WhenAnyValue(x => x.ViewModel.IsEngagementVisible).Subscribe(visible =>
            {
                ConnectionsView.SetVisibility(visible);
                GroupsView.SetVisibility(visible);
                PagesView.SetVisibility(visible);
            });
            // For a TotalConnectionsString of "12", the text is "12" followed by a space and the
            // Connections label.
            this.WhenAnyValue(x => x.ViewModel.TotalConnectionsString).Subscribe(count => ConnectionsView.Text = $"{count} {AppResources.Connections}");
            this.WhenAnyValue(x => x.ViewModel.TotalGroupsString).Subscribe(count => GroupsView.Text = $"{count} {AppResources.GroupsTitle}");
            this.WhenAnyValue(x => x.ViewModel.TotalPagesString).Subscribe(count => PagesView.Text = $"{count} {AppResources.Pages}");
            this.BindCommand(ViewModel, vm => vm.ViewConnectionsCommand, v => v.ConnectionsView);
            this.BindCommand(ViewModel, vm => vm.ViewGroupsCommand, v => v.GroupsView);
            // The pages count opens ViewFollowingCommand.
            this.BindCommand(ViewModel, vm => vm.ViewFollowingCommand, v => v.PagesView);

            this.WhenAnyValue(x => x.ViewModel.ActionButtonState).Subscribe(state =>
            {
                // Hidden hides the button. Add labels it New post, and any other visible state
                // labels it Send message.
                ActionButton.SetVisibility(state != FloatingActionButtonState.Hidden);
                ActionButton.Text = state == FloatingActionButtonState.Add ? AppResources.NewPost : AppResources.SendMessage;
            });
            this.BindCommand(ViewModel, vm => vm.ActionButtonCommand, v => v.ActionButton);

            // Each view state shows its own part of the screen.
            this.WhenAnyValue(x => x.ViewModel.ViewState).Subscribe(state =>
            {
                // Only About and Feed count as tab states. They alone show the header, and only
                // they set the toolbar title.
                var tab = state == ProfileViewState.About || state == ProfileViewState.Feed;
                if (tab)
                    Title = ViewModel.ToolBarTitle; // the tabs have no title of their own: an edit state's goes
                FindViewById(Resource.Id.profile_header).SetVisibility(tab);
                FindViewById(Resource.Id.profile_about_container).SetVisibility(state == ProfileViewState.About);
                Posts.SetVisibility(state == ProfileViewState.Feed);
                FindViewById(Resource.Id.profile_edit).SetVisibility(state == ProfileViewState.EditProfile);
                BioField.SetVisibility(state == ProfileViewState.EditBio);
                BioLimitView.SetVisibility(state == ProfileViewState.EditBio);
                Hobbies.SetVisibility(state == ProfileViewState.EditHobbies);
                // Trace: state Feed selects tab 1. TabSelected then sees position 1 with ViewState
                // Feed, so its condition is false and SwitchTabCommand does not run again.
                SelectTab(state);
            });

            // Two-way: typing updates EditedDisplayName, and view model values show in the field.
            this.Bind(ViewModel, vm => vm.EditedDisplayName, v => v.DisplayNameField.Text);
            this.WhenAnyValue(x => x.ViewModel.IsDisplayNameEditable).Subscribe(editable =>
            {
                DisplayNameField.Enabled = editable;
                // The save button shows only while the name is editable.
                SaveNameButton.SetVisibility(editable);
            });
            this.BindCommand(ViewModel, vm => vm.SaveEditedDisplayNameCommand, v => v.SaveNameButton);
            PrivateBox.SetVisibility(ViewModel.IsPrivacySettingVisible);
            // Setting Checked fires CheckedChange only when the box's state actually changes, and
            // that handler writes the same value back.
            this.WhenAnyValue(x => x.ViewModel.EditedPrivate).Subscribe(isPrivate => PrivateBox.Checked = isPrivate);
            PrivateBox.CheckedChange += (s, e) => ViewModel.EditedPrivate = e.IsChecked;
            EditBioButton.SetVisibility(ViewModel.IsProfileBioVisible);
            this.BindCommand(ViewModel, vm => vm.EditBioCommand, v => v.EditBioButton);
            this.BindCommand(ViewModel, vm => vm.AddAnotherInterestCommand, v => v.AddInterestButton);
            // Both photo buttons follow IsProfileImageEditable, read once here.
            FindViewById(Resource.Id.profile_take_photo).SetVisibility(ViewModel.IsProfileImageEditable);
            FindViewById(Resource.Id.profile_choose_photo).SetVisibility(ViewModel.IsProfileImageEditable);

            this.Bind(ViewModel, vm => vm.EditedBio, v => v.BioField.Text);
            // The bio limit text is bound one way and is visible only in the EditBio state.
            this.OneWayBind(ViewModel, vm => vm.BioLimitText, v => v.BioLimitView.Text);
            // The save button shows while IsMenuDoneVisible is true and runs SaveCommand.
            this.WhenAnyValue(x => x.ViewModel.IsMenuDoneVisible).Subscribe(SaveButton.SetVisibility);
            this.BindCommand(ViewModel, vm => vm.SaveCommand, v => v.SaveButton);
        }

        /// <summary>
        /// Maps Feed to tab 1 and every other state, edit states included, to tab 0. It selects
        /// only when the position differs, and the null check skips a missing tab.
        /// </summary>
        private void SelectTab(ProfileViewState state)
        {
            var position = state == ProfileViewState.Feed ? 1 : 0;
            if (Tabs.SelectedTabPosition != position)
                Tabs.GetTabAt(position)?.Select();
        }

        /// <summary>The crop screen hands back the photo, which is uploaded as the profile image.</summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // data is null when the crop screen is left with back, so the path is read with a null
            // check before the checks below.
            var path = data?.GetStringExtra(CropImageActivity.ImagePathExtra);
            if (requestCode != (int)RequestCodes.CropProfilePhoto || resultCode != Result.Ok || path == null)
                return;

            // The whole file is read and encoded as base64 for the command. A successful upload
            // runs the refresh, while the error handler is empty, so no refresh follows a failed
            // upload.
            ViewModel.UploadProfileImageCommand.Execute(Convert.ToBase64String(System.IO.File.ReadAllBytes(path)))
                .Subscribe(_ => ViewModel.ExecuteRefreshCommand(), ex => { });
        }
    }
}
