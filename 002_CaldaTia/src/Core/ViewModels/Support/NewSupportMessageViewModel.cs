/*
 * Creates a new support enquiry from the user's message and the category of the FAQ question
 * selected in a SupportViewModel. SendMessageCommand is enabled only when the text is non-empty.
 * It posts the enquiry; on success it refreshes the enquiry list, opens the new enquiry and clears
 * the text. IsExecuting is true only while the command is running.
 */
namespace CaldaTia.Core.ViewModels.Support
{
    using System;
    using System.Linq;
    using System.Reactive;
    using System.Threading.Tasks;

    using ReactiveUI;
    using ReactiveUI.Fody.Helpers;

    using StudentEngage.Models.Helpdesk;
    
    /// <summary>
    /// New SupportMessage view model
    /// </summary>
    public class NewSupportMessageViewModel : ReactiveObjectBase
    {
        [Reactive]
        public string MessageText { get; set; }

        [Reactive]
        public bool IsExecuting { get; set; }

        [Reactive]
        public ReactiveCommand<Unit, HelpdeskEnquiryDtoViewModel> SendMessageCommand { get; set; }

        public IObservable<bool> CanSendMessage =>
            this.WhenAny(
                x => x.MessageText,
                m => !string.IsNullOrEmpty(m.Value));

        public NewSupportMessageViewModel(SupportViewModel supportViewModel)
        {
            this.SendMessageCommand = CheckedCommand.CreateFromTask(
                // ReSharper disable once PossibleNullReferenceException
                // ReSharper disable once UnusedVariable
                async x =>
                {
                    // Set by hand around the await and cleared again whether PostMessage succeeds or throws.
                    this.IsExecuting = true;

                    try
                    {
                        var result = await this.PostMessage(supportViewModel);
                    
                        if (result != null)
                        {
                            // This runs only on a non-null result. A null result leaves the text
                            // in place and the enquiry list unchanged.
                            supportViewModel.Enquiries.ExecuteLoadCommand();
                            supportViewModel.ShowEnquiry(result);
                            this.NewSupportMessage();
                        }
                    
                        return result;
                    }
                    finally
                    {
                        this.IsExecuting = false;
                    }
                },
                this.CanSendMessage);
        }

        private async Task<HelpdeskEnquiryDtoViewModel> PostMessage(SupportViewModel supportViewModel)
        {
            // Needs a selected FAQ question with at least one category. First throws if Categories
            // is empty, and only the first category is sent.
            var enquiry = new EnquiryCreationDTO
                              {
                                  Message = this.MessageText,
                                  CategoryID = supportViewModel.SelectedFaqQuestion.Categories.First().CategoryID
                              };

            var result = await this.Environment.TorrarelApi.PostHelpdeskEnquiry(enquiry);

            // A null API result is passed on as null, which the command treats as nothing sent.
            return result != null ? new HelpdeskEnquiryDtoViewModel(result) : null;
        }

        public void NewSupportMessage()
        {
            // Clearing the text also disables SendMessageCommand through CanSendMessage.
            this.MessageText = string.Empty;
        }
    }
}
