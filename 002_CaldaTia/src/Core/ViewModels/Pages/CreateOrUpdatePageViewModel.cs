/*
 * Drives a screen that either creates a page or edits an existing page's settings. Setting PageId
 * to a positive value, normally from the navigation parameter, builds and runs a load command
 * whose result is mapped into the bound properties, and a non-null result marks the page as
 * existing, which switches the title, button text and admin header to edit wording. The update
 * command checks the name and then sends either an edit or a create request carrying the name,
 * encoded image, admin ids and read-only flag. On success it navigates away; otherwise it shows an
 * error. For an existing page, admin ids are fetched from the server before the admin chooser
 * opens, unless some are already held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using StudentEngage.Models.Dtos.Pages;
using StudentEngage.Models.Dtos.Pages.PageTimelines;
using CaldaTia.Localization.Resources;
using System.Reactive;

namespace CaldaTia.Core.ViewModels.Pages
{
    public class CreateOrUpdatePageViewModel : LoadableViewModelBase<PageSettingsDTO>
    {
        #region Fields

        public int AdminIdsRequestCode = 1;
        /// <summary>
        /// Admin ids sent with both create and edit requests and handed to the admin chooser;
        /// starting empty lets GetPageAdmins know it still has to fetch them for an existing page.
        /// </summary>
        public IEnumerable<int> AdminIds = new List<int>();
        private UpdatePageNavigationParameter navigationParameter;
        /// <summary>
        /// Stays null unless a new image is set; EditPage reports ImageHasChanged only when this is
        /// non-null.
        /// </summary>
        private string encodedImageData;
        private string readOnlyText;
        private string changeProfilePhotoText;
        private string bottomButtonText;
        private string addPageAdminsHeader;
        private string pageName;
        private string imageUrl;
        private bool pageIsReadOnly;
        private int pageId;
        private bool isExistingPage;

        #endregion

        #region Constructors

        public CreateOrUpdatePageViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;
            ReadOnlyText = AppResources.ReadOnly;
            ChangeProfilePhotoText = AppResources.ChangePagePhoto;

            NavigateToEditPageAdminCommand = CheckedCommand.CreateFromTask(NavigateToEditPageAdmin, null, null);
            UpdatePageCommand = CheckedCommand.CreateFromTask(UpdatePage, null, null);

            this.WhenAnyObservable(
                    x => x.EditPageImageCommand.IsExecuting,
                    x => x.UpdatePageCommand.IsExecuting,
                    (a, b) => IsBusy = a | b);

            // Only positive ids start a load, so a create flow that leaves PageId at 0 never
            // fetches settings; each change to a positive id builds a new LoadCommand, subscribes
            // Map to its results and runs it at once.
            this.WhenAnyValue(v => v.PageId).Where(groupId => groupId > 0).Subscribe(groupId =>
            {
                LoadCommand = CheckedCommand.CreateFromObservable<Unit, PageSettingsDTO>(x => TorrarelApiV2.GetPageSettings(Convert.ToInt32(this.PageId)), null, null);

                LoadCommand.Subscribe(Map);

                ExecuteLoadCommand();
            });

            // WhenAnyValue emits the current false value on subscription, so the create wording
            // (CreatePageTitle, Create, add_page_admins) shows until a load maps a non-null page.
            this.WhenAnyValue(v => v.IsExistingPage).Subscribe(isExistingPage =>
                           {
                               this.ToolBarTitle = isExistingPage ? AppResources.PageSettings : AppResources.CreatePageTitle;
                               this.BottomButtonText = isExistingPage ? AppResources.update : AppResources.Create;
                               this.AddPageAdminsHeader = isExistingPage ? AppResources.EditPageAdmins : AppResources.add_page_admins;
                           }
                        );

            // IsBusy is true while any of the three commands runs; for example, while only the
            // update request is in flight the values false, false, true give true.
            this.WhenAnyObservable(
                x => x.EditPageImageCommand.IsExecuting,
                x => x.NavigateToEditPageAdminCommand.IsExecuting,
                x => x.UpdatePageCommand.IsExecuting,
                (a, b, c) => a | b | c)
                .Subscribe(x => IsBusy = x);
        }

        #endregion

        #region Properties

        /// <summary>
        /// A null result sets IsExistingPage to false and PageIsReadOnly to true; any non-null
        /// result counts as an existing page, even when its name or image is null.
        /// </summary>
        private void Map(PageSettingsDTO p)
        {
            PageName = p?.PageName;
            ImageUrl = p?.ImageUrl;
            PageIsReadOnly = p?.PageIsReadOnly ?? true;
            IsExistingPage = p != null;

        }

        [Reactive]
        public UpdatePageNavigationParameter NavigationParameter
        {
            get => this.navigationParameter;
            set => this.RaiseAndSetIfChanged(ref this.navigationParameter, value);
        }

        public ReactiveCommand<Unit, Unit> UpdatePageCommand { get; }

        [Reactive]
        public string EncodedImageData
        {
            get => encodedImageData;
            set => this.RaiseAndSetIfChanged(ref encodedImageData, value);
        }

        public ReactiveCommand<Unit, Unit> EditPageImageCommand { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToEditPageAdminCommand { get; set; }

        [Reactive]
        public string ReadOnlyText
        {
            get => readOnlyText;
            set => this.RaiseAndSetIfChanged(ref readOnlyText, value);
        }

        [Reactive]
        public string ChangeProfilePhotoText
        {
            get => changeProfilePhotoText;
            set => this.RaiseAndSetIfChanged(ref changeProfilePhotoText, value);
        }

        public string EditPageNameHeader => AppResources.NameCaps;

        [Reactive]
        public string BottomButtonText
        {
            get => bottomButtonText;
            set => this.RaiseAndSetIfChanged(ref bottomButtonText, value);
        }

        [Reactive]
        public string AddPageAdminsHeader
        {
            get => addPageAdminsHeader;
            set => this.RaiseAndSetIfChanged(ref addPageAdminsHeader, value);
        }

        [Reactive]
        public string PageName
        {
            get => pageName;
            set => this.RaiseAndSetIfChanged(ref pageName, value);
        }

        [Reactive]
        public string ImageUrl
        {
            get => imageUrl;
            set => this.RaiseAndSetIfChanged(ref imageUrl, value);
        }

        [Reactive]
        public bool PageIsReadOnly
        {
            get => pageIsReadOnly;
            set => this.RaiseAndSetIfChanged(ref pageIsReadOnly, value);
        }

        [Reactive]
        public int PageId
        {
            get => pageId;
            set => this.RaiseAndSetIfChanged(ref pageId, value);
        }

        [Reactive]
        public bool IsExistingPage
        {
            get => isExistingPage;
            set => this.RaiseAndSetIfChanged(ref isExistingPage, value);
        }

        #endregion

        #region API

        /// <summary>
        /// Assigning PageId here fires the constructor's PageId subscription, which loads the
        /// settings when the id is above zero.
        /// </summary>
        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            NavigationParameter = store.Get<UpdatePageNavigationParameter>();
            PageId = NavigationParameter.PageId;
        }

        /// <summary>
        /// Awaits the admin lookup first so that, for an existing page, the chooser opens with the
        /// page's current admins rather than an empty list.
        /// </summary>
        public async Task NavigateToEditPageAdmin()
        {
            await GetPageAdmins();
            NavigationService.NavigateToWithResult(AppPage.AddPageAdmin, AdminIdsRequestCode, new AddPageAdminNavigationParameter
            {
                AdminIds = AdminIds
            });
        }

        /// <summary>
        /// Does nothing for a new page, or when AdminIds already holds any id, so ids the user has
        /// already chosen are kept; a null server reply leaves an empty array.
        /// </summary>
        private async Task GetPageAdmins()
        {
            if (IsExistingPage)
            {
                if (!AdminIds.Any())
                {
                    AdminIds = (await TorrarelApi.GetPageAdmins(PageId))?.Select(a => a.Id) ?? new int[] { };
                }
            }
        }

        /// <summary>
        /// The name check runs first, so a blank or whitespace-only name shows an error and sends
        /// no request at all.
        /// </summary>
        private async Task UpdatePage()
        {
            if (!await IsValidPageName())
            {
                return;
            }

            if (IsExistingPage)
            {
                await EditPage();
            }
            else
            {
                await CreatePage();
            }
        }

        private async Task<bool> IsValidPageName()
        {
            if (string.IsNullOrWhiteSpace(this.PageName))
            {
                await LangDialogService.ShowError(AppResources.PageWithoutNameMesssage);
                return false;
            }
            return true;
        }

        private async Task EditPage()
        {
            // Sends the whole AdminIds set, so the admins sent here are only those fetched or
            // chosen on this screen.
            var updateData = new EditPageDTO
            {
                PageId = PageId,
                PageName = PageName,
                ImageFile = EncodedImageData,
                ImageHasChanged = EncodedImageData != null,
                AdminUserIds = AdminIds,
                PageIsReadOnly = PageIsReadOnly,
            };

            var success = await TorrarelApi.EditPage(updateData);

            // On success, returns the page id and the possibly renamed name to the page that
            // opened this screen, then closes it.
            if (success)
            {
                NavigationService.SetResultAndFinish(AppPage.UpdatePage, new PageMoreNavigationParameter
                {
                    PageId = this.PageId,
                    PageName = this.PageName,
                });
            }
            else
            {
                await LangDialogService.ShowError(AppResources.ErrorMessage);
            }
        }

        private async Task CreatePage()
        {
            // Unlike an edit, a create sends no ImageHasChanged flag; a null EncodedImageData
            // simply means no image.
            var newGroupData = new CreatePageDTO
            {
                PageName = PageName,
                ImageFile = EncodedImageData,
                AdminUserIds = AdminIds,
                PageIsReadOnly = PageIsReadOnly,
            };

            var createResult = await TorrarelApi.CreatePage(newGroupData);
            // Only a PageTimelineSummaryDTO counts as success; a null or any other result falls
            // through to the generic error message.
            if (createResult is PageTimelineSummaryDTO pageTimelineSummaryDTO)
            {
                NavigationService.FinishCurrentAppPageAndNavigateToPageDetails(pageTimelineSummaryDTO.PageId);
            }
            else
            {
                await LangDialogService.ShowError(AppResources.ErrorMessage);
            }
        }

        #endregion
    }
}
