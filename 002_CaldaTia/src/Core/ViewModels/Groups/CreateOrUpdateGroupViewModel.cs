/*
 * Drives a form that either creates a new group or edits an existing one, and the mode depends on
 * whether a load for a positive GroupId returns a group. Setting GroupId builds and runs
 * LoadCommand. MapDto copies its result into the reactive properties and sets IsExistingGroup,
 * which picks the toolbar title and button text. UpdateGroupCommand validates the entries, then
 * either sends a chain of per-field change calls or a single create call, and on success replaces
 * this page with the group feed. The description is edited on another page and comes back through
 * a message bus event. Information holds the saved text and EditedInformation the draft, and any
 * difference between them makes GoBack ask before leaving.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using PrilaDor.Models.Dtos.Groups;
using StudentEngage.Models.Dtos.Groups;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using CaldaTia.Core;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Helper;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.Network;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Environment;
using CaldaTia.Localization.Resources;
using CaldaTia.Network;

namespace CaldaTia.Core.ViewModels.Groups
{
    public class CreateOrUpdateGroupViewModel : LoadableViewModelBase<ApiGroupDTO>, IDisposable
    {
        /// <summary>
        /// Kept so Dispose can end the group information subscription; without it the handler would
        /// outlive the view model.
        /// </summary>
        private readonly IDisposable _messageBusSubscription;
        public const int EditInfoCharacterLimit = 500;

        public CreateOrUpdateGroupViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;
            ToolBarTitle = AppResources.InformationTitle;

            NavigateToGroupMembersCommand = CheckedCommand.Create(NavigateToGroupMembers);
            NavigateToGroupAdminsCommand = CheckedCommand.Create(NavigateToGroupAdmins);
            NavigateToGroupInformation = ReactiveCommand.Create(NavigateToEditGroupInformation);
            UpdateGroupCommand = CheckedCommand.CreateFromTask(UpdateGroup);
            // Only Forbidden API responses are acted on here, by aborting the unit of work; other
            // exceptions from the command are not handled in this subscription.
            UpdateGroupCommand.ThrownExceptions.Subscribe(async exception =>
            {
                if ((exception as TorrarelApiException)?.Response?.ResponseCode == ResponseStatusCode.Forbidden)
                    await NavigationService.AbortUnitOfWork(exception, true);
            });
            EditGroupInformationCommand = CheckedCommand.CreateFromTask(EditGroupInformation);
            EditGroupInformationCommand.ThrownExceptions.Subscribe(async exception =>
            {
                if ((exception as TorrarelApiException)?.Response?.ResponseCode == ResponseStatusCode.Forbidden)
                    await NavigationService.AbortUnitOfWork(exception, true);
            });

            // Recomputes the counter for each non-null draft. For example, 499 characters gives
            // "499 / 500" with the limit flag false, and 500 characters sets the flag to true.
            this.WhenAnyValue(x => x.EditedInformation).Where(x => x != null).Subscribe(x =>
            {
                EditInformationCharacterLimitReached = x.Length >= EditInfoCharacterLimit;
                var currentChars = $"{x.Length} / {EditInfoCharacterLimit}";
                EditInformationCharacterLimitText = string.Format(AppResources.RemainingBioWordCountX, currentChars);
            });

            // Only positive ids load anything. With GroupId 0 no LoadCommand is built here, so
            // MapDto never runs and IsExistingGroup keeps its default of false, which means create
            // mode.
            this.WhenAnyValue(v => v.GroupId).Where(x => x > 0).Subscribe(groupId =>
            {
                LoadCommand = CheckedCommand.CreateFromObservable<Unit, ApiGroupDTO>(
                    x => TorrarelApiV2.GetGroup(groupId, 0, 20));
                LoadCommand.ThrownExceptions.Subscribe(async exception =>
                {
                    if ((exception as TorrarelApiException)?.Response?.ResponseCode == ResponseStatusCode.Forbidden)
                        await NavigationService.AbortUnitOfWork(exception, true);
                });

                // MapDto is subscribed before the command runs, so the first result is not missed.
                LoadCommand.Subscribe(MapDto);
                ExecuteLoadCommand();
            });

            // WhenAnyValue emits the current value right away, so this replaces the title set
            // above with the create or update title as soon as the constructor runs.
            this.WhenAnyValue(v => v.IsExistingGroup).Subscribe(isExistingGroup =>
            {
                ToolBarTitle = isExistingGroup ? AppResources.UpdateGroupTitle : AppResources.CreateGroupTitle;
                BottomButtonText = isExistingGroup ? AppResources.update : AppResources.Create;
            });

            UpdateGroupCommand.IsExecuting.Subscribe(x => IsBusy = x);

            // The edit information page reports its text here, and only events whose GroupId
            // matches this form are applied.
            _messageBusSubscription = MessageBus.Current.Listen<GroupInformationMessageBusEvent>()
                .Subscribe(e =>
                {
                    if (GroupId == e.GroupId)
                    {
                        EditedInformation = e.EditedInformation;

                        // For an existing group the saved value is updated too, so draft and saved
                        // text match and GoBack does not prompt. For a new group the text stays a
                        // draft until CreateGroup sends it as the description.
                        if (IsExistingGroup)
                        {
                            Information = e.EditedInformation;
                        }
                    }
                });
        }

        #region LoadableViewModel implementation

        /// <summary>
        /// A null result means no group was found, so the form stays in create mode and the fields
        /// keep their current values.
        /// </summary>
        private void MapDto(ApiGroupDTO g)
        {
            IsExistingGroup = g != null;
            if (g == null)
            {
                return;
            }

            GroupImageUrl = g.GroupImageURL;
            GroupName = g.GroupName;
            GroupIsReadOnly = g.GroupIsReadOnly;
            Private = g.Private;
            Password = g.Password;
            Information = g.Description;
            Website = g.Website;
            WebsiteName = g.WebsiteName;

            // Seeds the editable copies from the loaded values. Setting the draft equal to
            // Information means a freshly loaded form has no unsaved changes for GoBack.
            ImageUrl = GroupImageUrl;
            EditedInformation = Information;
        }

        #endregion

        /// <summary>
        /// Validation runs first and shows its own dialog, so an invalid form never reaches the
        /// API.
        /// </summary>
        private async Task UpdateGroup()
        {
            if (!await IsValidEntries())
            {
                return;
            }

            if (IsExistingGroup)
            {
                await EditGroup();
                return;
            }

            await CreateGroup();
        }

        /// <summary>
        /// Search types other than these two leave both id lists unchanged.
        /// </summary>
        public void SetSelectedIdsFromNavigationParameter(SearchGroupMembersNavigationParameter sgnp)
        {
            MemberSearchType = sgnp.SearchType;
            switch (MemberSearchType)
            {
                case MemberSearchType.GroupMembersToAdd:
                    MemberIDs = sgnp.SelectedIds;
                    break;
                case MemberSearchType.GroupAdminsToAdd:
                    AdminIDs = sgnp.SelectedIds;
                    break;
            }
        }

        /// <summary>
        /// Setting GroupId first starts the load through the WhenAnyValue subscription. The draft
        /// taken from the parameter can later be overwritten by MapDto when a group is returned.
        /// </summary>
        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var updateGroupParam = store.Get<UpdateGroupNavigationParameter>();
            GroupId = updateGroupParam.GroupId;
            EditedInformation = updateGroupParam.Information;
        }

        #region NavigationCommands

        void NavigateToGroupMembers()
        {
            // The integer context tells this page which result comes back. The current selection
            // is passed along so that page starts from it.
            NavigationService.NavigateToWithResult(AppPage.SearchGroupMembers, (int)GroupWithResultContext.GroupMembersContext, new SearchGroupMembersNavigationParameter
            {
                GroupId = 0,
                SearchType = MemberSearchType.GroupMembersToAdd,
                SelectedIds = MemberIDs
            });
        }

        void NavigateToGroupAdmins()
        {
            NavigationService.NavigateToWithResult(AppPage.SearchGroupMembers, (int)GroupWithResultContext.AdminsContext, new SearchGroupMembersNavigationParameter
            {
                GroupId = 0,
                SearchType = MemberSearchType.GroupAdminsToAdd,
                SelectedIds = AdminIDs
            });
        }

        private void NavigateToEditGroupInformation()
        {
            // Passes the current draft, not the saved text, so unsaved edits carry over to the
            // edit page.
            NavigationService.NavigateToWithResult(AppPage.EditGroupInformation, (int)GroupWithResultContext.EditInfoContext, new UpdateGroupNavigationParameter
            {
                GroupId = this.GroupId,
                Information = EditedInformation
            });
        }

        #endregion

        #region Commands

        public ReactiveCommand<Unit, Unit> NavigateToGroupMembersCommand { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToGroupAdminsCommand { get; set; }

        public ReactiveCommand<Unit, Unit> UpdateGroupCommand { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToGroupInformation { get; set; }

        public ReactiveCommand<Unit, Unit> EditGroupInformationCommand { get; set; }

        #endregion

        #region Reactive Props

        [Reactive]
        public int GroupId { get; set; }

        [Reactive]
        public string Information { get; set; }

        [Reactive]
        public string EditedInformation { get; set; }

        [Reactive]
        public string Website { get; set; }

        [Reactive]
        public string WebsiteName { get; set; }

        [Reactive]
        public string EditInformationCharacterLimitText { get; set; }

        [Reactive]
        public bool EditInformationCharacterLimitReached { get; set; }

        [Reactive]
        public bool IsExistingGroup { get; set; }

        [Reactive]
        public string GroupName { get; set; }

        [Reactive]
        public bool GroupIsReadOnly { get; set; }

        [Reactive]
        public string Password { get; set; }

        [Reactive]
        public string GroupImageUrl { get; set; }

        [Reactive]
        public string ImageUrl { get; set; }

        [Reactive]
        public string Base64Image { get; set; }

        [Reactive]
        public bool Private { get; set; }

        [Reactive]
        public string BottomButtonText { get; set; }

        [Reactive]
        public MemberSearchType MemberSearchType { get; set; }

        /// <summary>
        /// These are plain fields, not reactive properties. SetSelectedIdsFromNavigationParameter
        /// replaces them whole.
        /// </summary>
        public ObservableCollection<int> MemberIDs = new ObservableCollection<int>();

        public ObservableCollection<int> AdminIDs = new ObservableCollection<int>();

        #endregion

        public async Task CreateGroup()
        {
            // The description sent is the draft EditedInformation, and the image goes as both a
            // file name (ImageUrl) and base64 data.
            var group = new ApiCreateGroupDTO
            {
                Filename = ImageUrl,
                Image = Base64Image,
                GroupName = GroupName,
                GroupIsReadOnly = GroupIsReadOnly,
                Password = Password,
                Private = Private,
                AdminIDs = AdminIDs,
                MemberIDs = MemberIDs,
                Description = EditedInformation,
                Website = Website,
                WebsiteName = WebsiteName
            };

            var newGroup = await TorrarelApi.CreateNewGroup(group);
            // If the API returns null, the page stays open and nothing is shown here.
            if (newGroup != null)
            {
                NavigationService.FinishCurrentAppPage();
                NavigationService.NavigateTo(AppPage.GroupFeed, new GroupFeedNavigationParameter
                {
                    GroupId = newGroup.ID
                });
            }
        }

        private async Task EditGroup()
        {
            // Each later call uses &&, so it runs only if every earlier one succeeded. For
            // example, if the website change fails, the website name, photo and password calls are
            // skipped and the page stays open, but changes already made are not undone. The
            // description is not part of this chain, and the password is sent only for private
            // groups.
            var success = await TorrarelApi.ChangeGroupDisplayName(GroupId, GroupName);
            success = success && await TorrarelApi.ChangeGroupIsReadOnly(GroupId, GroupIsReadOnly);
            success = success && await TorrarelApi.ChangeGroupWebsite(GroupId, Website);
            success = success && await TorrarelApi.ChangeGroupWebsiteName(GroupId, WebsiteName);

            if (Base64Image != null && success)
            {
                success = await TorrarelApi.UploadGroupPhoto(GroupId, Base64Image) != null;

                // Clearing the image after a successful upload stops a retry from uploading the
                // same photo again.
                if (success)
                    Base64Image = null;
            }


            if (Private && success)
            {
                success = await TorrarelApi.ChangeGroupPassword(GroupId, Password);
            }

            if (!success)
            {
                return;
            }

            NavigationService.FinishCurrentAppPage();
            NavigationService.NavigateTo(AppPage.GroupFeed, new GroupFeedNavigationParameter()
            {
                GroupId = GroupId
            });
        }

        /// <summary>
        /// Checks run in order, and the first failure shows its message and returns false.
        /// </summary>
        private async Task<bool> IsValidEntries()
        {
            if (string.IsNullOrWhiteSpace(GroupName))
            {
                await LangDialogService.ShowError(AppResources.FieldNullMessage);
                return false;
            }

            // This null or whitespace check must come before the length check below, or
            // Password.Length could be read on null. For example, a private group with Password
            // "ab" passes here and fails the length check.
            if (Private && string.IsNullOrWhiteSpace(Password))
            {
                await LangDialogService.ShowError(AppResources.SetGroupPasswordMessage);
                return false;
            }

            if (Private && Password.Length < 3)
            {
                await LangDialogService.ShowError(AppResources.GroupPasswordLengthShortMessage);
                return false;
            }

            // GroupName is known to be non-blank at this point, so reading Length is safe from
            // null.
            if (GroupName.Length > 150)
            {
                await LangDialogService.ShowError(AppResources.GroupNameLengthError);
                return false;
            }

            if ((Website ?? "").Length > 255)
            {
                await LangDialogService.ShowError(AppResources.WebsiteLinkLength);
                return false;
            }

            if ((WebsiteName ?? "").Length > 255)
            {
                await LangDialogService.ShowError(AppResources.WebsiteNameLength);
                return false;
            }

            // A website name without a website is rejected. Empty strings and null are treated the
            // same way here.
            if (!string.IsNullOrEmpty(WebsiteName) && string.IsNullOrEmpty(Website))
            {
                await LangDialogService.ShowError(AppResources.WebsiteNameValidationError);
                return false;
            }

            if (!string.IsNullOrEmpty(Website) && !UrlHelper.CheckForUrl(Website).Success)
            {
                await LangDialogService.ShowError(AppResources.WebsiteURLError);
                return false;
            }


            return true;
        }

        /// <summary>
        /// Information is updated only after the save call returns. If the call throws, the draft
        /// stays unsaved, and a Forbidden response is handled by the subscription in the
        /// constructor.
        /// </summary>
        private async Task EditGroupInformation()
        {
            await TorrarelApiV2.SaveGroupDescription(GroupId, EditedInformation);
            Information = EditedInformation;
        }

        /// <summary>
        /// Returning true lets navigation go back. When the draft differs from the saved text, the
        /// user is asked, and only a Positive answer allows leaving.
        /// </summary>
        public override async Task<bool> GoBack()
        {
            if (EditedInformation == Information)
            {
                return true;
            }

            return (await LangDialogService.Show(AppResources.UnsavedChanges,
                    AppResources.UnsavedChangesDoYouWantToGoBack, AppResources.Yes, AppResources.No)) ==
                   Core.Environment.DialogResult.Positive;
        }

        public void Dispose()
        {
            _messageBusSubscription?.Dispose();
        }
    }
}
