using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.Messages.NewMessageThread;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Messages
{
    /// <summary>
    /// Participant picker screen. It sets its localized title, back button and the texts shown when
    /// the list is empty. Typed names suggest recipients; chosen ones go to the thread builder, and
    /// Create opens the new thread in place of this screen.
    /// </summary>
    public class SelectMessageThreadParticipantsViewModel : ViewModelBase
    {
        #region Public Properties
        public override string EmptyViewTitle => AppResources.EmptyParticipantsHeading;
        public override string EmptyViewDescription => AppResources.EmptyParticipantsInformation;

        public NewMessageThreadBuilder ThreadBuilder { get; } = new NewMessageThreadBuilder();
        public NewMessageThreadRecipientsSuggester Suggester { get; } = new NewMessageThreadRecipientsSuggester();
        /// <summary>The suggestions for the typed name, less those already chosen.</summary>
        public ObservableCollection<UserProfileSummaryDTO> Suggestions { get; } = new ObservableCollection<UserProfileSummaryDTO>();
        /// <summary>The chosen recipients in the builder's display order.</summary>
        public ObservableCollection<UserProfileSummaryDTO> Recipients { get; } = new ObservableCollection<UserProfileSummaryDTO>();
        #endregion

        #region Constructor
        public SelectMessageThreadParticipantsViewModel()
        {
            ToolBarTitle = AppResources.AddParticipants;
            TopLeftButtonState = TopLeftButtonState.Back;
        }
        #endregion

        /// <summary>A blank name clears the suggestions without asking the server.</summary>
        public async Task SuggestAsync(string term)
        {
            if (string.IsNullOrWhiteSpace(term))
            {
                Suggestions.Clear();
                return;
            }

            await Suggester.Suggest(term);
            if (term != Suggester.SearchTerm)
                return;

            Suggestions.Clear();
            foreach (var user in Suggester.SuggestedRecipients.Where(u => !ThreadBuilder.CheckIfUserIsRecipient(u.Id)))
                Suggestions.Add(user);
        }

        public void AddRecipient(int suggestionIndex)
        {
            ThreadBuilder.AddRecipient(Suggestions[suggestionIndex]);
            Suggestions.RemoveAt(suggestionIndex);
            ShowRecipients();
        }

        public void RemoveRecipient(int recipientIndex)
        {
            ThreadBuilder.RemoveRecipient(Recipients[recipientIndex]);
            ShowRecipients();
        }

        /// <summary>Nothing happens without recipients, or when the server makes no thread.</summary>
        public async Task CreateThreadAsync()
        {
            if (!ThreadBuilder.HasRecipients)
                return;

            var created = await ThreadBuilder.CreateThread();
            if (created == null)
                return;

            NavigationService.FinishCurrentAppPage();
            NavigationService.NavigateTo(AppPage.InstantMessageThread,
                new ChatThreadParameter { ChatType = ChatType.InstantMessage, ThreadId = created.ThreadId.ToString() });
        }

        private void ShowRecipients()
        {
            Recipients.Clear();
            foreach (var user in ThreadBuilder.GetRecipients())
                Recipients.Add(user);
        }
    }
}
