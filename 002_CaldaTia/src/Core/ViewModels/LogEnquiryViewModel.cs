/*
 * Gathers a support enquiry (category, description and image attachments) and sends it to the
 * student support service. An incoming FAQ parameter can preset the category, and the localized
 * "select category" text stands for "nothing chosen" throughout. On submit the entries are
 * checked, the enquiry is created, and on success this page is closed and the new enquiry's detail
 * page opens. If the service returns nothing, an error dialog is shown instead.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;
using StudentEngage.Models.Property_Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.Services;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels
{
    public class LogEnquiryViewModel : LoadableViewModelBase<NewEnquiryDto>
    {

        /// <summary>
        /// Holds either a chosen category name or the AppResources.SelectCategory placeholder,
        /// which validation treats as no choice.
        /// </summary>
        [Reactive] public string SelectedCategory { get; set; }
        public Guid SelectedCategoryId { get; set; }
        public string EnquiryBody { get; set; }
        [Reactive] public FAQQuestionsNavigationParameter NavigationParameter { get; set; }
        public ReactiveCommand<Unit, Unit> SubmitEnquiryCommand { get; set; }
        /// <summary>
        /// Filled by StoreFileAttachments; nothing in this class removes entries, so every stored
        /// image is sent.
        /// </summary>
        public List<AttachmentSummaryDto> ImageAttachments = new List<AttachmentSummaryDto>();
        public ReactiveCommand<Unit, Unit> NavigateToSelectCategoryCommand { get; } // set within the constructor

        public LogEnquiryViewModel()
        {
            SelectedCategory = AppResources.SelectCategory;
            ToolBarTitle = AppResources.NewEnquiry;
            TopLeftButtonState = TopLeftButtonState.Back;
            SubmitEnquiryCommand = ReactiveCommand.CreateFromTask(SubmitEnquiry);
            NavigateToSelectCategoryCommand = ReactiveCommand.Create(NavigateToSelectCategory);
            // Keeps IsBusy true for as long as a submit is running.
            SubmitEnquiryCommand.IsExecuting.Subscribe(x =>
            {
                IsBusy = x;
            });
        }

        private void NavigateToSelectCategory()
        {
            // With a real choice, the picker opens on the current id and label; otherwise it gets
            // a fresh random Guid and the placeholder label.
            if (SelectedCategory != AppResources.SelectCategory)
            {

                ViewModelBase.NavigationService
                    .NavigateToWithResult(AppPage.SelectEnquiryCategory, 0, new SelectEnquiryCategoryNavigationParameter() { EnquiryCategoryId = SelectedCategoryId, Label = SelectedCategory });
            }
            else
            {

                ViewModelBase.NavigationService
                    .NavigateToWithResult(AppPage.SelectEnquiryCategory, 0, new SelectEnquiryCategoryNavigationParameter() { EnquiryCategoryId = Guid.NewGuid(), Label = AppResources.SelectCategory });
            }
        }

        public void StoreFileAttachments(Base64ImageFromFile image)
        {
            // A null image is ignored and nothing is added.
            if (image == null)
            {
                return;
            }
            var fileName = Path.GetFileName(image.ImagePath);
            // The MIME type is looked up from the file name's extension, e.g. "photo.png" gives
            // image/png.
            var mimeType = HeyRed.Mime.MimeTypesMap.GetMimeType(fileName);
            var attachment = new AttachmentSummaryDto()
            {
                File = image.ImageFile,
                FileName = fileName,
                MimeType = mimeType,
            };
            ImageAttachments.Add(attachment);
        }

        private async Task SubmitEnquiry()
        {
            if (!await IsValidEntries())
            {
                return;
            }

            var data = new NewEnquiryDto()
            {
                EnquiryCategoryId = SelectedCategoryId,
                EnquiryDate = DateTime.Now,
                EnquiryDescription = EnquiryBody,
                Attachments = ImageAttachments.ToArray()
            };
            var response = await AppEnvironment.Current.StudentSupportMicroservice.CreateNewEnquiryAsync(data);
            // A null response means creation failed. On success the current page is closed first,
            // then the returned DTO is given the local category label, a Pending status and the
            // current time before it is passed to the detail page.
            if (response != null)
            {
                ViewModelBase.NavigationService.FinishCurrentAppPage();
                response.EnquiryCategory = SelectedCategory;
                response.Status = AppResources.Pending;
                response.LastModified = DateTime.Now;
                ViewModelBase.NavigationService.NavigateTo(AppPage.SupportEnquiryDetails, new EnquiryDetailNavigationParameter { Data = response, 
                    ChatType = ChatType.SupportHubEnquiry });
            }
            else
            {
                await ViewModelBase.LangDialogService.ShowError(AppResources.ErrorRetrievingServerData);
            }
        }

        private async Task<bool> IsValidEntries()
        {
            // The description is checked before the category, so at most one error dialog is shown
            // per attempt.
            if (string.IsNullOrWhiteSpace(EnquiryBody))
            {
                await ViewModelBase.LangDialogService.ShowError(AppResources.PleaseEnterADescriptionError);
                return false;
            }

            // A category set to the placeholder text counts as missing, just as an empty one does.
            if (string.IsNullOrWhiteSpace(SelectedCategory) || SelectedCategory == AppResources.SelectCategory)
            {
                await ViewModelBase.LangDialogService.ShowError(AppResources.SelectACategory);
                return false;
            }

            return true;
        }

        private void Map(FAQQuestionsNavigationParameter navigationParameter)
        {

            // A null parameter leaves the placeholder and the default id unchanged.
            if (navigationParameter != null)
            {
                // An empty name falls back to the placeholder; the id is copied either way.
                SelectedCategory = navigationParameter.Name != "" ? navigationParameter.Name : AppResources.SelectCategory;
                SelectedCategoryId = navigationParameter.Id;
            }

        }

        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            // A null store gives a null parameter, which Map ignores.
            var parameter = store?.Get<FAQQuestionsNavigationParameter>();
            Map(parameter);
        }

    }
}
