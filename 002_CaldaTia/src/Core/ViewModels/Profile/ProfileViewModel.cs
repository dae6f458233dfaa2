/*
 * Drives a user profile screen with About and Feed tabs plus edit sub-states for bio, hobbies and
 * profile details, for both the signed-in user and other users. SetNavigationParameter picks the
 * profile. It then either maps the cached ProfileDTO of the current user or runs the inherited
 * load, whose LoadItems fetches the profile with a feed page and hands it to MapDto. MapDto copies
 * the DTO into reactive properties and ends by setting IsFirstLoaded. That flag gates the
 * subscription that rebuilds the floating action button and the top-right menu whenever ViewState
 * or ConnectionStatus changes. Connection actions set ConnectionStatus before calling the API and
 * put back an earlier value when the call reports failure. GoBack walks the edit states back
 * toward About before it lets the page close.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.Profile;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Helper;
using CaldaTia.Core.Messages.NewMessageThread;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.Feed;
using CaldaTia.Core.ViewModels.Dto.Home;
using CaldaTia.Core.ViewModels.Home;
using CaldaTia.Helpers;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Profile
{
    public class ProfileViewModel : FeedViewModelBase
    {
        /// <summary>
        /// MapDto stores the current user's ProfileDTO under this key, and SetNavigationParameter
        /// reads it back when the same user's profile is opened again.
        /// </summary>
        private const string profileCacheKey = "profilePreload";

        /// <summary>
        /// Each IsExecuting-to-IsBusy subscription made for a top-right menu command lands here.
        /// ClearTopRightMenu disposes them before the menu is rebuilt, so commands from a discarded
        /// menu stop driving IsBusy.
        /// </summary>
        private List<IDisposable> _topRightMenuBindings;

        /// <summary>
        /// Only one privacy subscription exists at a time. MapDto disposes the previous one before
        /// it creates a new one, so reloading does not multiply the SetProfilePrivacy calls made
        /// per toggle.
        /// </summary>
        private IDisposable _privacySubscription;

        /// <summary>
        /// Built lazily by ViewStateToToolBarTitle. ResetToolBarTitle sets it back to null so that
        /// the next read rebuilds it from the AppResources strings current at that moment.
        /// </summary>
        private Dictionary<ProfileViewState, string> _viewStateToToolBarTitle;

        public override string EmptyViewTitle =>

            AppResources.NoPosts;
        /// <summary>
        /// The EditedBio subscription sets EditBioCharacterLimitReached when the length is greater
        /// than or equal to this value. A bio of exactly 140 characters therefore already counts as
        /// at the limit.
        /// </summary>
        public const int EditBioCharacterLimit = 140;

        public List<ReactiveMenuItem> TopRightMenuItems;

        /// <summary>
        /// Holds every hobby or interest returned by the API, keyed by Id as a string and sorted
        /// ascending by Display.
        /// </summary>
        public DynamicList<HobbyOrInterestViewModel, HobbyDTO> HobbiesAndInterests;
        /// <summary>
        /// Holds only the selected entries, in source order with no sort comparer.
        /// LoadSelectedHobbiesAndInterestsCommand refills it.
        /// </summary>
        public DynamicList<HobbyOrInterestViewModel, HobbyDTO> SelectedHobbies;

        /// <summary>
        /// BlockUser records the status here before showing its dialog. UnBlockUser restores it and
        /// falls back to Connected when it is null.
        /// </summary>
        public ConnectionStatus? BeforeUpdateConnectionStatus;

        /// <summary>
        /// SetNavigationParameter sets this to false and MapDto sets it to true at its end. While
        /// it is false, the constructor's subscription skips rebuilding the action button and the
        /// menu.
        /// </summary>
        [Reactive] private bool IsFirstLoaded { get; set; }

        private int ProfileId { get; set; }

        /// <summary>
        /// HandleViewStateChanged indexes this map with every new ViewState. Each ProfileViewState
        /// it receives must therefore have an entry, or the lookup throws KeyNotFoundException.
        /// </summary>
        private Dictionary<ProfileViewState, string> ViewStateToToolBarTitle
        {
            get
            {
                return _viewStateToToolBarTitle ??= new Dictionary<ProfileViewState, string>
                {
                    { ProfileViewState.About, string.Empty },
                    { ProfileViewState.EditBio, AppResources.Bio },
                    { ProfileViewState.EditHobbies, AppResources.HobbiesAndInterests },
                    { ProfileViewState.EditProfile, AppResources.EditProfile },
                    { ProfileViewState.Feed, string.Empty }
                };
            }
        }

        public void ResetToolBarTitle()
        {
            _viewStateToToolBarTitle = null;
        }

        protected override PostType? PostType => StudentEngage.Models.PostType.Feed;

        /// <summary>
        /// Role permission that decides whether the floating button can become Add on the Feed tab,
        /// both for the user's own profile and for a connected user.
        /// </summary>
        private bool CanPostToFeed => UserRoleHelper.IsFeedPostButtonVisible;

        public bool IsPrivacySettingVisible => UserRoleHelper.IsProfileVisibilityVisible;

        public bool IsProfileBioVisible => UserRoleHelper.IsProfileBioVisible;

        public bool IsProfileImageEditable => UserRoleHelper.IsProfileImageEditable;

        [Reactive] public ProfileViewState ViewState { get; private set; }

        [Reactive] public bool FromMainFeed { get; set; }

        [Reactive] public FloatingActionButtonState ActionButtonState { get; set; }

        [Reactive] public bool IsCurrentUserProfile { get; set; }

        [Reactive] public string BlueButtonText { get; set; }

        [Reactive] public string BlueButtonIcon { get; set; }

        [Reactive] public bool IsBlueButtonEnabled { get; set; }

        [Reactive] public bool IsDisplayNameEditable { get; set; }

        [Reactive] public string DisplayName { get; set; }

        [Reactive] public string EditedDisplayName { get; set; }

        [Reactive] public bool Private { get; private set; }

        [Reactive] public bool EditedPrivate { get; set; }

        [Reactive] public string ImageUrl { get; set; }

        [Reactive] public string PhotoServiceImagePath { get; set; }

        [Reactive] public string UserType { get; set; }

        [Reactive] public ConnectionStatus ConnectionStatus { get; set; }

        [Reactive] public bool ConnectionStatusReloaded { get; set; }

        [Reactive] public EngagementDtoViewModel Engagement { get; set; }

        [Reactive] public string TotalConnectionsString { get; set; }

        [Reactive] public string TotalGroupsString { get; set; }

        [Reactive] public string TotalPagesString { get; set; }

        [Reactive] public bool IsEngagementVisible { get; set; }

        /*About data */
        [Reactive] public bool BioEnabled { get; set; }

        [Reactive] public bool ShowBio { get; set; }

        [Reactive] public bool ShowHobbiesAndInterests { get; set; }

        [Reactive] public string Bio { get; set; }

        [Reactive] public string EditedBio { get; set; }

        [Reactive] public bool EditBioCharacterLimitReached { get; set; }

        [Reactive] public string BioLimitText { get; set; }

        [Reactive] public bool IsTopRightMenuVisible { get; set; }

        [Reactive] public bool IsOnline { get; set; }

        [Reactive] public bool IsOnlineIndicatorVisible { get; set; }

        [Reactive] public bool IsCollegeAccount { get; set; }

        [Reactive] public List<string> EdgeRoles { get; set; }

        [Reactive] public int UserRoleID { get; set; }

        /// <summary>
        /// The profile can be blocked only when all three conditions hold: it is not a college
        /// account, the case of a student viewing a staff or admin profile is excluded, and
        /// EdgeRoles is null or passes CanBlock. For example, a student viewing an admin gets
        /// false, so the Block and Unblock items are not added.
        /// </summary>
        bool IsUserBlockable
        {
            get
            {
                var isCurrentUserStudent =
                    UserRoleHelpers.IsStudent(UserContext.Instance.UserRoleId);
                var isProfileUserStaffOrAdmin =
                    UserRoleHelpers.IsStaffOrAdmin(UserRoleID);
                return !IsCollegeAccount &&
                    !(isCurrentUserStudent && isProfileUserStaffOrAdmin) &&
                    (EdgeRoles == null || UserRoleHelper.CanBlock(EdgeRoles));
            }
        }

        [Reactive] public bool IsMenuDoneVisible { get; set; }

        /// <summary>
        /// The feed list is the base class's Items collection, exposed under a profile-specific
        /// name.
        /// </summary>
        public ReadOnlyObservableCollection<FeedPostDtoViewModel> Feed => base.Items;

        public ReactiveCommand<Unit, Unit> BlueButtonCommand { get; }

        public ReactiveCommand<Unit, Unit> TopRightMenuButtonCommand { get; }

        public ReactiveCommand<Unit, Unit> SaveEditedDisplayNameCommand { get; set; }

        public ReactiveCommand<Unit, Unit> EditBioCommand { get; set; }

        public ReactiveCommand<Unit, Unit> SaveCommand { get; set; }

        public ReactiveCommand<Unit, Unit> AddAnotherInterestCommand { get; set; }

        public ReactiveCommand<Unit, Unit> ViewGroupsCommand { get; set; }

        public ReactiveCommand<Unit, Unit> ViewConnectionsCommand { get; set; }

        public ReactiveCommand<Unit, Unit> ViewFollowingCommand { get; set; }

        public ReactiveCommand<Unit, HobbiesAndInterestsDTO> LoadSelectedHobbiesAndInterestsCommand { get; set; }

        public ReactiveCommand<Unit, HobbiesAndInterestsDTO> LoadHobbiesAndInterestsCommand { get; set; }

        public ReactiveCommand<Unit, Unit> EditUserImageCommand { get; set; }

        public ReactiveCommand<string, Unit> UploadProfileImageCommand { get; set; }

        /// <summary>
        /// WhenAnyValue emits the current value as soon as it is subscribed. Each subscription set
        /// up below therefore runs once during construction, with default values, before any
        /// profile is loaded.
        /// </summary>
        public ProfileViewModel()
        {
            _topRightMenuBindings = new List<IDisposable>();

            TopRightMenuItems = new List<ReactiveMenuItem>();

            // The Id string is the identity key. Each item is then ordered alphabetically by its
            // display text.
            HobbiesAndInterests = new DynamicList<HobbyOrInterestViewModel, HobbyDTO>(
                x => x.Id.ToString(),
                y => new HobbyOrInterestViewModel(y),
                SortExpressionComparer<HobbyOrInterestViewModel>.Ascending(v => v.Display));
            SelectedHobbies = new DynamicList<HobbyOrInterestViewModel, HobbyDTO>(
                x => x.Id.ToString(),
                y => new HobbyOrInterestViewModel(y));


            TopLeftButtonState = TopLeftButtonState.Back;

            IsToolbarVisible = true;
            
            /*template button to switch from About to the section Feed, and visa-versa*/
            SwitchTabCommand = ReactiveUI.CheckedCommand.CreateFromTask(async () =>
            {
                if (IsCurrentUserProfile || ConnectionStatus == ConnectionStatus.Connected)
                {
                    ViewState = ViewState != ProfileViewState.About ? ProfileViewState.About : ProfileViewState.Feed;
                }
                else
                {
                    await LangDialogService.ShowMessage(AppResources.Sorry, AppResources.YouMustBeConnectedToViewTheFeed);
                }
            });

            // When Engagement is null, the engagement section is hidden rather than showing stale
            // counts.
            this.WhenAnyValue(x => x.Engagement)
                .Subscribe(x => { IsEngagementVisible = x?.IsEngagementVisible ?? false; });

            // The Where filter keeps a null Engagement from reaching the formatting calls. The
            // three total strings keep their previous text in that case.
            this.WhenAnyValue(x => x.Engagement).Where(x => x != null)
                .Subscribe(engagement =>
                {
                    TotalConnectionsString = engagement.TotalConnections.ConvertToKFormat();
                    TotalGroupsString = engagement.TotalGroups.ConvertToKFormat();
                    TotalPagesString = engagement.TotalPages.ConvertToKFormat();
                });

            // Fires on any change of ViewState, IsFirstLoaded or ConnectionStatus, but only once
            // IsFirstLoaded is true. MapDto setting IsFirstLoaded to true therefore triggers the
            // first rebuild, and later tab or status changes rebuild again.
            this.WhenAnyValue(x => x.ViewState, x => x.IsFirstLoaded, x => x.ConnectionStatus)
                .Where(x => x.Item2)
                .Subscribe(_ => { SetActionButtonStateAndTopRightMenu(); });

            // Every ConnectionStatus change recomputes the blue button, so the optimistic updates
            // and their reverts in the connection methods show on the button at once.
            this.WhenAnyValue(x => x.ConnectionStatus)
                .Subscribe(x => { UpdateBlueButtonState(); });

            // A null value counts as empty. When the text equals the placeholder, the counter
            // shows zero instead of the placeholder's length. For the text "Hello", "5 / 140" is
            // inserted into RemainingBioWordCountX.
            this.WhenAnyValue(x => x.EditedBio)
                .Subscribe(x =>
                {
                    var str = x ?? string.Empty;
                    EditBioCharacterLimitReached = str.Length >= EditBioCharacterLimit;
                    if (str.Equals(AppResources.EditBioPlaceholder))
                    {
                        BioLimitText = string.Format(AppResources.RemainingBioWordCountX,
                            $"{AppResources.ZeroString} / {EditBioCharacterLimit}");
                    }
                    else
                    {
                        BioLimitText =
                            string.Format(AppResources.RemainingBioWordCountX, $"{str.Length} / {EditBioCharacterLimit}");
                    }
                });

            this.WhenAnyValue(x => x.ViewState)
                .Subscribe(HandleViewStateChanged);

            // Enabled only when the edited name is non-empty and differs from DisplayName.
            // DisplayName is read at the time EditedDisplayName emits, so changing DisplayName
            // alone does not re-evaluate this.
            var canSaveDisplayName = this.WhenAnyValue(x => x.EditedDisplayName)
                .Select(x => x != DisplayName && !string.IsNullOrEmpty(x));

            // Adjusts the displayed connection count from bus events without refetching.
            // "Approved" shows TotalConnections + 1, and "Rejected" shows it unchanged. Any other
            // description shows an empty string when the event Id is 0 and TotalConnections - 1
            // otherwise. Engagement itself is not modified, so each event is computed from the
            // last loaded total.
            MessageBus.Current.Listen<MessageBusEvent>().Where(x => x.Type == MessageBusEventType.ConnectionCount)
                .Subscribe(x =>
                {
                    TotalConnectionsString = x.Description switch
                    {
                        "Approved" => (Engagement.TotalConnections + 1).ConvertToKFormat(),
                        "Rejected" => Engagement.TotalConnections.ConvertToKFormat(),
                        _ => x.Id == 0 ? "" : (Engagement.TotalConnections - 1).ConvertToKFormat()
                    };
                });

            SaveEditedDisplayNameCommand = ReactiveUI.CheckedCommand.CreateFromTask(
                SaveEditedDisplayName,
                canSaveDisplayName);

            EditBioCommand = ReactiveUI.CheckedCommand.Create(EditBio);

            SaveCommand = ReactiveUI.CheckedCommand.CreateFromTask(SaveProfile);

            AddAnotherInterestCommand = ReactiveUI.CheckedCommand.Create(AddAnotherInterest);

            // Both load commands call the same endpoint for ProfileId. They differ only in their
            // result handlers further down: this one refreshes the full list, and the other also
            // rebuilds the selected subset.
            LoadHobbiesAndInterestsCommand =
                CheckedCommand.CreateFromObservable<Unit, HobbiesAndInterestsDTO>(_ => TorrarelApiV2.GetHobbiesAndInterests(ProfileId));

            LoadSelectedHobbiesAndInterestsCommand =
                CheckedCommand.CreateFromObservable<Unit, HobbiesAndInterestsDTO>(_ => TorrarelApiV2.GetHobbiesAndInterests(ProfileId));

            // Groups and Following always open the current user's own lists, so their commands can
            // execute only on the user's own profile.
            var isCurrentUserProfile = this.WhenAnyValue(x => x.IsCurrentUserProfile);

            ViewGroupsCommand = ReactiveUI.CheckedCommand.Create(() =>
            {
                NavigationService.NavigateTo(AppPage.Groups,
                    new GroupsNavigationParameter { SelectedTab = GroupsTab.MyGroups });
            }, isCurrentUserProfile);

            ViewFollowingCommand = ReactiveUI.CheckedCommand.Create(() =>
            {
                NavigationService.NavigateTo(AppPage.Pages,
                    new PagesNavigationParameter { SelectedTab = PagesTab.Like });
            }, isCurrentUserProfile);

            // Connections can be viewed on the user's own profile or when ConnectionStatus is
            // Connected. Otherwise the command stays disabled.
            var canProceedToViewConnections = this.WhenAnyValue(x => x.IsCurrentUserProfile, x => x.ConnectionStatus)
                .Select(x => x.Item1 || x.Item2 == ConnectionStatus.Connected);

            ViewConnectionsCommand = ReactiveUI.CheckedCommand.Create(() =>
            {
                NavigationService.NavigateTo(AppPage.Connections,
                    new ConnectionsNavigationParameter { ProfileId = ProfileId });
            }, canProceedToViewConnections);

            // ResetAndAddRange replaces the whole list, so entries removed on the server disappear
            // here too.
            LoadHobbiesAndInterestsCommand.Subscribe(x => { HobbiesAndInterests.ResetAndAddRange(x.HobbiesAndInterests); });

            // After the full list is refreshed, the entries flagged IsSelected are copied into
            // SelectedHobbies. An empty selection hides the hobbies section through
            // ShowHobbiesAndInterests.
            LoadSelectedHobbiesAndInterestsCommand.Subscribe(x =>
                {
                    HobbiesAndInterests.ResetAndAddRange(x.HobbiesAndInterests);
                    var selectedInterests = HobbiesAndInterests.FilterItems(i => i.IsSelected);
                    SelectedHobbies.ResetAndAddRange(selectedInterests);

                    ShowHobbiesAndInterests = selectedInterests.Any();
                }
            );

            BlueButtonCommand =
                ReactiveUI.CheckedCommand.CreateFromTask(BlueButtonClicked);

            TopRightMenuButtonCommand = ReactiveUI.CheckedCommand.CreateFromTask(TopRightMenuButtonClicked);

            // Takes the image already encoded as a string and waits for the upload to complete. It
            // does not change ImageUrl.
            UploadProfileImageCommand = ReactiveUI.CheckedCommand.CreateFromTask<string, Unit>(async encodedImageString =>
            {
                await TorrarelApiV2.SetProfileImage(encodedImageString).ToAsyncSubject();

                return Unit.Default;
            });

            // IsBusy is true while any of these seven commands is executing and false only when
            // all of them are idle. Menu item commands add their own IsBusy bindings separately.
            this.WhenAnyObservable(x =>
                    x.BlueButtonCommand.IsExecuting, x => x.LoadHobbiesAndInterestsCommand.IsExecuting,
                x => x.LoadSelectedHobbiesAndInterestsCommand.IsExecuting, x => x.SaveCommand.IsExecuting,
                x => x.LoadMoreCommand.IsExecuting, x => x.RefreshCommand.IsExecuting,
                x => x.LoadCommand.IsExecuting, (a, b, c, d, e, f, g) => a || b || c || d || e || f || g)
                .Subscribe(x => IsBusy = x);
        }

        /// <summary>
        /// Runs on every ViewState change. It resets the Done menu, picks the toolbar title, and
        /// shows the online indicator only on the About and Feed tabs of another user's profile.
        /// The Done menu is visible only in EditBio and EditHobbies.
        /// </summary>
        void HandleViewStateChanged(ProfileViewState viewState)
        {
            IsMenuDoneVisible = false;
            ToolBarTitle = ViewStateToToolBarTitle[viewState];
            switch (viewState)
            {
                case ProfileViewState.About:
                case ProfileViewState.Feed:
                    IsOnlineIndicatorVisible = !IsCurrentUserProfile;
                    break;
                case ProfileViewState.EditProfile:
                    IsOnlineIndicatorVisible = false;
                    break;
                case ProfileViewState.EditBio:
                case ProfileViewState.EditHobbies:
                    IsOnlineIndicatorVisible = false;
                    IsMenuDoneVisible = true;
                    break;
            }
        }

        /// <summary>
        /// Returns true when the caller should leave the page. Opening from the main feed leaves at
        /// once and clears the flag. Otherwise Feed and EditProfile go to About, About finishes,
        /// and EditBio and EditHobbies return to EditProfile.
        /// </summary>
        public override async Task<bool> GoBack()
        {
            var goToEditProfile = false;
            var finish = false;
            if (FromMainFeed)
            {
                FromMainFeed = false;
                return true;
            }

            switch (ViewState)
            {
                case ProfileViewState.Feed:
                    ViewState = ProfileViewState.About;
                    break;
                case ProfileViewState.About:
                    finish = true;
                    break;
                case ProfileViewState.EditProfile:
                    ViewState = ProfileViewState.About;
                    break;
                case ProfileViewState.EditBio:
                    // Unsaved bio text asks for confirmation. Answering yes discards the edit by
                    // copying Bio back into EditedBio, while any other answer stays in EditBio.
                    if (EditedBio != Bio)
                    {
                        var dialogResponse = await LangDialogService.Show(AppResources.UnsavedChanges,
                            AppResources.UnsavedChangesDoYouWantToGoBack, AppResources.Yes, AppResources.No);
                        if (dialogResponse == DialogResult.Positive)
                        {
                            EditedBio = Bio;
                            goToEditProfile = true;
                        }
                    }
                    else
                    {
                        goToEditProfile = true;
                    }

                    break;
                case ProfileViewState.EditHobbies:
                    goToEditProfile = true;
                    break;
            }

            if (goToEditProfile)
            {
                ViewState = ProfileViewState.EditProfile;
            }


            return finish;
        }

        void EditBio()
        {
            ViewState = ProfileViewState.EditBio;
        }

        /// <summary>
        /// Saves according to the current sub-state. A successful bio save switches ViewState to
        /// EditProfile, so the second check below does not also save interests.
        /// </summary>
        async Task SaveProfile()
        {
            if (ViewState == ProfileViewState.EditBio)
            {
                await SaveEditedBio();
            }

            if (ViewState == ProfileViewState.EditHobbies)
            {
                await SaveEditedInterests();
            }
        }

        /// <summary>
        /// On failure, the server message is shown and the editor stays open. On success, Bio and
        /// ShowBio are updated from the edited text and the view returns to EditProfile.
        /// </summary>
        async Task SaveEditedBio()
        {
            var item = await TorrarelApiV2.SetBio(EditedBio).ToAsyncSubject();
            {
                if (!item.Success)
                {
                    DialogService.ShowMessage("Error", item.Message);
                }
                else
                {
                    ShowBio = !string.IsNullOrWhiteSpace(EditedBio);
                    Bio = EditedBio;
                    ViewState = ProfileViewState.EditProfile;
                }
            }
        }

        /// <summary>
        /// Sends the IDs of every item currently flagged IsSelected. The list is then reloaded, so
        /// it reflects what the server stored before the view returns to EditProfile.
        /// </summary>
        async Task SaveEditedInterests()
        {
            var selectedInterests = HobbiesAndInterests.Items.Where(x => x.IsSelected);
            await TorrarelApiV2.SetHobbiesAndInterests(
                    selectedInterests.Select(h => h.ToDto())
                        .ToList())
                .ToAsyncSubject();

            await LoadHobbiesAndInterestsCommand.Execute();

            ViewState = ProfileViewState.EditProfile;
        }

        void AddAnotherInterest()
        {
            ViewState = ProfileViewState.EditHobbies;
        }

        internal void ReadNavigationParameter(INavigationParameterStore store)
        {
            var parameter = store.Get<ProfileNavigationParameter>();
            SetNavigationParameter(parameter);
        }

        /// <summary>
        /// The feed page is always reset. Reopening the same profile that already has a name and
        /// image keeps the existing state. Otherwise all identity fields are reset, the own-profile
        /// check is redone, and either cached data is mapped or a fresh load starts.
        /// </summary>
        public void SetNavigationParameter(ProfileNavigationParameter p)
        {
            var hasData = !string.IsNullOrEmpty(DisplayName) && !string.IsNullOrEmpty(ImageUrl);
            PageNumber = 0;
            if (p.ProfileId == ProfileId && hasData)
            {
                return;
            }

            ProfileId = p.ProfileId;
            DisplayName = p.DisplayName;
            ImageUrl = p.ImageUrl;
            ViewState = ProfileViewState.About;
            FromMainFeed = p.FromMainFeed;
            Bio = string.Empty;
            IsFirstLoaded = false;
            // A null OwnerUserId never counts as the current user, even when ProfileId would
            // otherwise compare equal.
            IsCurrentUserProfile = Environment.OwnerUserId == ProfileId && Environment.OwnerUserId is not null;
            IsOnlineIndicatorVisible = !IsCurrentUserProfile;
            // The cache is used only for the current user and only when a name and image were
            // already present. Other profiles always go through ExecuteLoadCommand.
            if (IsCurrentUserProfile && hasData)
            {
                var isCached = DataAccess.ReadCacheWithThrow<ProfileDTO>(profileCacheKey);
                MapDto(isCached);
                return;
            }

            ExecuteLoadCommand();
        }

        /// <summary>
        /// An empty name is ignored. DisplayName is updated only after the API call completes
        /// without throwing.
        /// </summary>
        async Task SaveEditedDisplayName()
        {
            if (!string.IsNullOrEmpty(EditedDisplayName))
            {
                await TorrarelApiV2.SetProfileDisplayName(EditedDisplayName).ToAsyncSubject();
                DisplayName = EditedDisplayName;
            }
        }

         /// <summary>
         /// The button is enabled for the user's own profile and for statuses the button can act
         /// on: NotConnected, ReceivingRequest, Disconnected and Blocked. For another user,
         /// Connected, Rejected and PendingRequest disable it.
         /// </summary>
         void UpdateBlueButtonState()
        {
            IsBlueButtonEnabled =
                IsCurrentUserProfile ||
                ConnectionStatus == ConnectionStatus.NotConnected ||
                ConnectionStatus == ConnectionStatus.ReceivingRequest ||
                ConnectionStatus == ConnectionStatus.Disconnected ||
                ConnectionStatus == ConnectionStatus.Blocked;

            if (IsCurrentUserProfile)
            {
                BlueButtonText = AppResources.EditProfile;
                BlueButtonIcon = null;
            }
            else
            {
                // A status missing from these maps gets empty text and no icon.
                var connectionStatusTexts = new Dictionary<ConnectionStatus, string>
                {
                    { ConnectionStatus.Connected, AppResources.Connected },
                    { ConnectionStatus.NotConnected, AppResources.AddConnection },
                    { ConnectionStatus.Rejected, AppResources.Rejected },
                    { ConnectionStatus.PendingRequest, AppResources.RequestPending },
                    { ConnectionStatus.Blocked, AppResources.Blocked },
                    { ConnectionStatus.Disconnected, AppResources.Connect },
                    { ConnectionStatus.ReceivingRequest, AppResources.Connect }
                };

                var connectionStatusIcons = new Dictionary<ConnectionStatus, string>
                {
                    { ConnectionStatus.Connected, "ic_connected" },
                    { ConnectionStatus.NotConnected, "ic_person_add_white" },
                    { ConnectionStatus.Rejected, null },
                    { ConnectionStatus.PendingRequest, null },
                    { ConnectionStatus.Blocked, null },
                    { ConnectionStatus.Disconnected, "ic_person_add_white" },
                    { ConnectionStatus.ReceivingRequest, "ic_person_add_white" }
                };


                BlueButtonText = connectionStatusTexts.ContainsKey(ConnectionStatus)
                    ? connectionStatusTexts[ConnectionStatus]
                    : string.Empty;

                BlueButtonIcon = connectionStatusIcons.ContainsKey(ConnectionStatus)
                    ? connectionStatusIcons[ConnectionStatus]
                    : null;
            }
        }

        /// <summary>
        /// The menu is cleared first so that every rebuild starts empty. Edit states hide both the
        /// button and the menu. The user's own profile only gets Add, on the Feed tab when posting
        /// is allowed, and never a menu.
        /// </summary>
        void SetActionButtonStateAndTopRightMenu()
        {
            ClearTopRightMenu();
            if (ViewState != ProfileViewState.Feed && ViewState != ProfileViewState.About)
            {
                ActionButtonState = FloatingActionButtonState.Hidden;
                IsTopRightMenuVisible = false;
                return;
            }

            if (IsCurrentUserProfile)
            {
                ActionButtonState = CanPostToFeed && ViewState == ProfileViewState.Feed
                    ? FloatingActionButtonState.Add
                    : FloatingActionButtonState.Hidden;
                IsTopRightMenuVisible = false;
                return;
            }

            // For another user, the menu items and the button depend on the connection status. The
            // menu is shown only if at least one item was added, and every item's command is then
            // bound to IsBusy.
            switch (ConnectionStatus)
            {
                case ConnectionStatus.Connected:
                    SetupTopRightMenuForConnectedUser();
                    SetActionButtonStateForConnectedUser();
                    break;
                case ConnectionStatus.PendingRequest:
                case ConnectionStatus.NotConnected:
                case ConnectionStatus.Disconnected:
                case ConnectionStatus.ReceivingRequest:
                    // Only a signed-in staff or admin user can message someone they are not
                    // connected with.
                    if (UserRoleHelpers.IsStaffOrAdmin(
                            UserContext.Instance.UserRoleId)) //current logged user needs to be staff or admin)
                        ActionButtonState = FloatingActionButtonState.Message;
                    else
                    {
                        ActionButtonState = FloatingActionButtonState.Hidden;

                    }

                    // Reject is offered only in the NotConnected state. PendingRequest,
                    // Disconnected and ReceivingRequest get just Block (when allowed) and Report.
                    if (ConnectionStatus == ConnectionStatus.NotConnected)
                    {
                        AddRejectConnectionMenuItem();
                    }

                    AddBlockMenuItem();
                    AddReportMenuItem();
                    break;
                // A blocked profile offers only Unblock, and only when IsUserBlockable holds.
                // Otherwise the menu stays empty and hidden.
                case ConnectionStatus.Blocked:
                    AddUnBlockMenuItem();
                    ActionButtonState = FloatingActionButtonState.Hidden;
                    break;
                default:
                    ActionButtonState = FloatingActionButtonState.Hidden;
                    break;
            }

            IsTopRightMenuVisible = TopRightMenuItems.Count > 0;
            SubscribeTopRightMenuItemsToIsBusy();
        }


        /// <summary>
        /// Uses ReactiveCommand directly. The menu's IsBusy binding still covers it through
        /// SubscribeTopRightMenuItemsToIsBusy.
        /// </summary>
        void AddRejectConnectionMenuItem()
        {
            TopRightMenuItems.Add(new ReactiveMenuItem
            {
                DisplayTextResourceString = AppResources.RejectConnection,
                Command = ReactiveUI.ReactiveCommand.CreateFromTask(RejectConnection)
            });
        }

        /// <summary>
        /// For a connected user, About offers Message, Feed offers Add when posting is permitted,
        /// and any other state hides the button.
        /// </summary>
        void SetActionButtonStateForConnectedUser()
        {
            switch (ViewState)
            {
                case ProfileViewState.About:
                    ActionButtonState = FloatingActionButtonState.Message;
                    break;
                case ProfileViewState.Feed:
                    ActionButtonState =
                        CanPostToFeed ? FloatingActionButtonState.Add : FloatingActionButtonState.Hidden;
                    break;
                default:
                    ActionButtonState = FloatingActionButtonState.Hidden;
                    break;
            }
        }

        /// <summary>
        /// Add opens a new feed post aimed at this profile's Id, and Message opens or creates a
        /// message thread with it. The Hidden state does nothing.
        /// </summary>
        protected override async Task ActionButtonClicked()
        {
            switch (ActionButtonState)
            {
                case FloatingActionButtonState.Add:
                    NavigationService.NavigateTo(AppPage.NewPost,
                        new PostNavigationParameter { PostType = StudentEngage.Models.PostType.Feed, Id = ProfileId });
                    break;
                case FloatingActionButtonState.Message:
                    await MessageThreadCreator.CreateMessageThreadAndNavigate(ProfileId);
                    break;
            }
        }

        /// <summary>
        /// Own profile opens the editor. NotConnected accepts a connection, ReceivingRequest and
        /// Disconnected add one, and other statuses do nothing. The finally block recomputes the
        /// button even if a call throws.
        /// </summary>
        async Task BlueButtonClicked()
        {
            try
            {
                if (IsCurrentUserProfile)
                {
                    ViewState = ProfileViewState.EditProfile;
                    return;
                }

                switch (ConnectionStatus)
                {
                    case ConnectionStatus.NotConnected:
                        await AcceptConnectionRequest();
                        break;
                    case ConnectionStatus.ReceivingRequest:
                    case ConnectionStatus.Disconnected:
                        await AddConnection();
                        break;
                }
            }
            finally
            {
                UpdateBlueButtonState();
            }
        }

        /// <summary>
        /// Shows the items built by SetActionButtonStateAndTopRightMenu as a list dialog. Selecting
        /// one runs that item's command.
        /// </summary>
        async Task TopRightMenuButtonClicked()
        {
            await LangDialogService.ShowListDialog(TopRightMenuItems, "");
        }

        /// <summary>
        /// A connected user always gets Disconnect, followed by Block when allowed and then Report.
        /// </summary>
        void SetupTopRightMenuForConnectedUser()
        {
            TopRightMenuItems.Add(new ReactiveMenuItem
            {
                DisplayTextResourceString = AppResources.Disconnect,
                Command = ReactiveUI.CheckedCommand.CreateFromTask(DisconnectConnectedUser)
            });
            AddBlockMenuItem();
            AddReportMenuItem();
        }

        void AddBlockMenuItem()
        {
            if (IsUserBlockable)
            {
                TopRightMenuItems.Add(new ReactiveMenuItem
                {
                    DisplayTextResourceString = AppResources.Block,
                    Command = ReactiveUI.ReactiveCommand.CreateFromTask(BlockUser)
                });
            }
        }

        /// <summary>
        /// Each subscription is stored so that ClearTopRightMenu can dispose it on the next
        /// rebuild.
        /// </summary>
        void SubscribeTopRightMenuItemsToIsBusy()
        {
            foreach (var item in TopRightMenuItems)
            {
                var subscription = item.Command.IsExecuting.Subscribe(x => IsBusy = x);
                _topRightMenuBindings.Add(subscription);
            }
        }

        /// <summary>
        /// Items and their bindings are cleared together, so no old command keeps writing IsBusy
        /// after its item is removed.
        /// </summary>
        void ClearTopRightMenu()
        {
            TopRightMenuItems.Clear();
            foreach (var disposable in _topRightMenuBindings)
            {
                disposable.Dispose();
            }

            _topRightMenuBindings.Clear();
        }

        /// <summary>
        /// The report parameter captures ProfileId and DisplayName at the time the menu is built,
        /// and menu rebuilds refresh it.
        /// </summary>
        void AddReportMenuItem()
        {
            TopRightMenuItems.Add(new ReactiveMenuItem
            {
                DisplayTextResourceString = AppResources.Report,
                Command = CreateNavigationCommand(AppPage.Report,
                    new ReportNavigationParameter()
                    {
                        ReportId = ProfileId,
                        ReportedProfileDisplayName = DisplayName,
                        ReportType = AbuseReportType.Profile
                    })
            });
        }

        void AddUnBlockMenuItem()
        {
            if (IsUserBlockable)
            {
                TopRightMenuItems.Add(new ReactiveMenuItem
                {
                    DisplayTextResourceString = AppResources.Unblock,
                    Command = ReactiveUI.ReactiveCommand.CreateFromTask(UnBlockUser)
                });
            }
        }

        /// <summary>
        /// The status is set to PendingRequest before the request is sent. A null API result puts
        /// back the previous status, and each change updates the blue button through its
        /// subscription.
        /// </summary>
        async Task AddConnection()
        {
            var before = ConnectionStatus;
            ConnectionStatus = ConnectionStatus.PendingRequest;
            if (await TorrarelApi.AddNewConnection(ProfileId) == null)
            {
                ConnectionStatus = before;
            }
        }

        /// <summary>
        /// Only a positive dialog answer disconnects. The status becomes Disconnected at once and
        /// returns to Connected if RemoveConnection reports false.
        /// </summary>
        async Task DisconnectConnectedUser()
        {
            var dialogResponse =
                await LangDialogService.Show(AppResources.Disconnect, AppResources.DisconnectMessage,
                    AppResources.Disconnect, AppResources.Cancel);
            if (dialogResponse == DialogResult.Positive)
            {
                ConnectionStatus = ConnectionStatus.Disconnected;
                if (!await TorrarelApi.RemoveConnection(ProfileId))
                {
                    ConnectionStatus = ConnectionStatus.Connected;
                }
            }
        }

        /// <summary>
        /// The status recorded by BlockUser is restored first, or Connected when none was recorded.
        /// A false API result puts the status back to Blocked.
        /// </summary>
        async Task UnBlockUser()
        {
            if (BeforeUpdateConnectionStatus != null)
                ConnectionStatus = (ConnectionStatus)BeforeUpdateConnectionStatus;
            else
                ConnectionStatus = ConnectionStatus.Connected;

            if (!await TorrarelApi.UnblockProfile(ProfileId))
            {
                ConnectionStatus = ConnectionStatus.Blocked;
            }
        }

        /// <summary>
        /// The request is accepted optimistically by sending Connected. A null result reverts to
        /// NotConnected.
        /// </summary>
        async Task AcceptConnectionRequest()
        {
            ConnectionStatus = ConnectionStatus.Connected;
            if (await TorrarelApi.UpdateConnectionStatusByProfileId(ProfileId, ConnectionStatus) == null)
            {
                ConnectionStatus = ConnectionStatus.NotConnected;
            }
        }

        /// <summary>
        /// The status is set to Rejected and sent. A null result reverts to NotConnected.
        /// </summary>
        async Task RejectConnection()
        {
            ConnectionStatus = ConnectionStatus.Rejected;
            if (await TorrarelApi.UpdateConnectionStatusByProfileId(ProfileId, ConnectionStatus) == null)
            {
                ConnectionStatus = ConnectionStatus.NotConnected;
            }
        }

        /// <summary>
        /// The current status is recorded before the dialog, even if the user then cancels. A
        /// failed block sets the status to Connected rather than to the recorded value.
        /// </summary>
        async Task BlockUser()
        {
            BeforeUpdateConnectionStatus = ConnectionStatus;
            var dialogResponse = await LangDialogService.Show(AppResources.Block,
                AppResources.BlockUserMessage, AppResources.Block, AppResources.Cancel);
            if (dialogResponse == DialogResult.Positive)
            {
                ConnectionStatus = ConnectionStatus.Blocked;
                if (!await TorrarelApi.BlockProfile(ProfileId))
                {
                    ConnectionStatus = ConnectionStatus.Connected;
                }
            }
        }

        /// <summary>
        /// Each page request returns the whole profile along with the page's posts, so profile
        /// fields are re-mapped on every load, refresh or load-more. A null DTO yields an empty
        /// page.
        /// </summary>
        protected override async Task<List<FeedPostDTO>> LoadItems()
        {
            var profileDto = await
                TorrarelApiV2.GetProfile(ProfileId, PageNumber, NumberOfRows).ToAsyncSubject();

            await MapDto(profileDto);
            ConnectionStatusReloaded = true;
            return profileDto?.Feed ?? new List<FeedPostDTO>();
        }

        /// <summary>
        /// A null DTO leaves every property unchanged, and IsFirstLoaded then stays false.
        /// </summary>
        async Task MapDto(ProfileDTO profileDto)
        {
            if (profileDto is null)
            {
                return;
            }

            //put the profileDto into the permanent cash. This Will be used to proload the user's profile from the backup
            if (IsCurrentUserProfile)
            {
                DataAccess.PutInCache<ProfileDTO>(profileCacheKey, profileDto);
            }

            // The count of posts in this page is passed to the base class's load-more setup.
            SetupLoadMore(profileDto.Feed.Count);
            FeedName = profileDto.DisplayName;
            DisplayName = profileDto.DisplayName;
            UserType = profileDto.UserType;
            ImageUrl = profileDto.ImageUrl;
            ConnectionStatus = profileDto.ConnectionStatus;
            // UserRoleID becomes the hash code of the parsed enum value, which for an int-backed
            // enum is its numeric value. When parsing fails, UserRoleID keeps its earlier value.
            if (Enum.TryParse(profileDto.UserType, out UserRoles role))
            {
                UserRoleID = role.GetHashCode();
            }

            Engagement = EngagementDtoViewModel.CreateFromDto(profileDto.Engagement);
            Private = profileDto.Private;
            IsOnline = profileDto.IsOnline;
            IsCollegeAccount = profileDto.IsCollegeAccount;
            EdgeRoles = profileDto.EdgeRoles;
            // The edit copies start equal to the loaded values, so canSaveDisplayName is false and
            // GoBack finds no unsaved bio until the user types.
            EditedDisplayName = DisplayName;
            var aboutInfo = profileDto.About;
            BioEnabled = aboutInfo?.BioEnabled ?? false;
            Bio = aboutInfo?.Bio;
            // The bio is shown only when enabled, non-blank, and not equal to the placeholder
            // text.
            ShowBio = BioEnabled && !string.IsNullOrWhiteSpace(Bio) && !AppResources.EditBioPlaceholder.Equals(Bio);
            EditedBio = Bio;
            UpdateBlueButtonState();

            EditedPrivate = Private;

            // Display name editing needs both the server's permission and the role setting.
            var canEditProfile = await TorrarelApi.CanChangeDisplayName();
            IsDisplayNameEditable = canEditProfile && UserRoleHelper.IsProfileDisplayNameEditVisible;

            _privacySubscription?.Dispose();
            // The Where filter drops the initial emission, because EditedPrivate was just set
            // equal to Private. A user toggle calls SetProfilePrivacy. Success copies the value
            // into Private, and failure restores EditedPrivate, which then matches Private and so
            // triggers no further call.
            _privacySubscription = this.WhenAnyValue(x => x.EditedPrivate)
                .Where(x => !(EditedPrivate == Private)).Subscribe(_ =>
                    CheckedCommand.CreateFromObservable(() => TorrarelApiV2.SetProfilePrivacy(EditedPrivate)).ExecuteCommand(x =>
                    {
                        Private = EditedPrivate;
                    }, ex => { EditedPrivate = Private; })
                );

            // Setting this last lets the action button and menu subscription run with all profile
            // fields already mapped.
            IsFirstLoaded = true;
        }

        public string ProfilePictureLabel => AppResources.ProfilePicture;

        /// <summary>
        /// Accessibility text for the tab: the name, then "Tab", with "Selected" appended when
        /// About is current.
        /// </summary>
        public string AboutTabLabel => AppResources.AboutInCaps + "," + AppResources.Tab +
                                       (ViewState == ProfileViewState.About ? "," + AppResources.Selected : "");

        public string FeedTabLabel => AppResources.Feed + "," + AppResources.Tab +
                                      (ViewState == ProfileViewState.Feed ? "," + AppResources.Selected : "");

        /// <summary>
        /// Own profile returns the New Post label, and a connected user returns Send Message. Any
        /// other case returns an empty string.
        /// </summary>
        public string FloatingButtonLabel
        {
            get
            {
                if (IsCurrentUserProfile)
                {
                    return AppResources.NewPost;
                }

                if (ConnectionStatus == ConnectionStatus.Connected)
                {
                    return AppResources.SendMessage;
                }

                return "";
            }
        }
    }
}
