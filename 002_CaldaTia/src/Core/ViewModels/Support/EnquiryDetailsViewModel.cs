/*
 * Shows the messages of the enquiry currently selected in a shared SupportViewModel and lets the
 * user reply. Enquiry and Actions are read through that view model on every access, so they follow
 * whichever enquiry is selected. SendEnquiryActionCommand posts the typed message and appends the
 * returned action. StartReceiveThread feeds incoming updates into UpdateActions, which appends
 * only actions not already listed.
 */
namespace CaldaTia.Core.ViewModels.Support
{
    using System;
    using System.Linq;
    using System.Reactive;
    using System.Threading.Tasks;

    using ReactiveUI;
    using ReactiveUI.Fody.Helpers;
    using ReactiveUI.Legacy;

    using StudentEngage.Models.Helpdesk;

    /// <summary>
    /// Enquiry Details View Model
    /// </summary>
    public class EnquiryDetailsViewModel : ReactiveObjectBase
    {
        private readonly SupportViewModel _supportViewModel;

        #region Public Properties

        /// <summary>
        /// Gets Enquiry
        /// </summary>
        public HelpdeskEnquiryDtoViewModel Enquiry => this._supportViewModel.SelectedEnquiry;

        public ReactiveList<HelpdeskEnquiryActionDtoViewModel> Actions => this.Enquiry.Actions;

        [Reactive]
        public string MessageText { get; set; }

        [Reactive]
        public ReactiveCommand<Unit, HelpdeskEnquiryActionDTO> SendEnquiryActionCommand { get; set; }

        /// <summary>
        /// Any non-empty text enables sending. Null and "" disable it, but whitespace such as "  "
        /// still enables it.
        /// </summary>
        public IObservable<bool> CanSendEnquiryAction =>
            this.WhenAny(
                x => x.MessageText,
                m => !string.IsNullOrEmpty(m.Value));

        #endregion

        public void StartReceiveThread()
        {
            // UpdateActions is passed as the callback, so every received update goes through its
            // duplicate filter before reaching Actions.
            HelpdeskEnquiryActionReceiveThread.StartThread(this.UpdateActions, this.Enquiry.EnquiryId);
        }

        public void PauseThread()
        {
            HelpdeskEnquiryActionReceiveThread.PauseThread();
        }

        public EnquiryDetailsViewModel(SupportViewModel supportViewModel)
        {
            this._supportViewModel = supportViewModel;

            this.SendEnquiryActionCommand =
                // ReSharper disable once MethodSupportsCancellation
                CheckedCommand.CreateFromTask(async () => await this.Send(supportViewModel), this.CanSendEnquiryAction);
        }

        public void NewEnquiry()
        {
            this.MessageText = string.Empty;
        }

        #region Private Multipurpose Methods

        private void UpdateActions(HelpdeskEnquiryDtoViewModel update)
        {
            this.Print("A:");

            // A null update or a null action list gives a null diff. ToList fixes the new actions
            // before Actions is changed. Example: if the list holds {A, B} and the update brings
            // {B, C}, the diff is {C}.
            var diff = update?.Actions?.Where(a => this.Actions.All(x => !x.Equals(a))).ToList();

            if (diff == null || !diff.Any())
                return;

            this.Actions.AddRange(diff);
        }

        private async Task<HelpdeskEnquiryActionDTO> Send(SupportViewModel supportViewModel)
        {
            var newEnquiryAction = new HelpdeskEnquiryActionDTO
            {
                ActionDate = DateTime.Now,
                Message = this.MessageText,
                IsEnquirierAction = true,
            };
            var result = await this.Environment.TorrarelApi.PostHelpdeskEnquiryAction(supportViewModel.SelectedEnquiry.EnquiryId, newEnquiryAction);
            // On a null result the text is kept, so the user can send it again. On success the
            // returned action is shown at once instead of waiting for an update.
            if (result != null)
            {
                this.MessageText = String.Empty;

                this.Actions.Add(new HelpdeskEnquiryActionDtoViewModel(result));
            }            

            this.Print("B:");
            return result;
        }

        private void Print(string what)
        {
        }

        #endregion
    }
}
