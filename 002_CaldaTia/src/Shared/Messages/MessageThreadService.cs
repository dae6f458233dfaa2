/*
 * Provides message-thread operations over TorrarelApi. It pages through participants, creates and
 * initialises a thread provider, renames a thread, and groups a message's read and unread users
 * into labelled sections. Results are sent back either as return values, where null means the API
 * gave nothing, or through callbacks on the request object passed in.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using StudentEngage.Models.Dtos.InstantMessaging;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Messages;
using CaldaTia.Core.Messages.ThreadProviders;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Shared.Messages
{
    public class MessageThreadService
    {
        private TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;

        /// <summary>
        /// One more than the page shown, so that the extra item can signal that more exist.
        /// </summary>
        public int NumberOfItemsToFetch = 21;

        /// <summary>
        /// Asks for 21 items but keeps at most 20. If the API returns 21, items 0 to 19 are
        /// returned with CanFetchMore true, and the 21st only serves as the marker. If it returns
        /// 20 or fewer, all of them are returned with CanFetchMore false.
        /// </summary>
        public async Task<ProgressivelyLoaded<UserProfileSummaryDTO>> GetParticipants(int messageThreadId, int skip)
        {
            var participantsDtos = await TorrarelApi.GetParticipants(messageThreadId, skip, NumberOfItemsToFetch);
            if (participantsDtos == null) return null;

            if (participantsDtos.Count < NumberOfItemsToFetch)
            {
                return new ProgressivelyLoaded<UserProfileSummaryDTO>
                {
                    Items = participantsDtos,
                    CanFetchMore = false
                };
            }

            return new ProgressivelyLoaded<UserProfileSummaryDTO>
            {
                Items = participantsDtos.GetRange(0, NumberOfItemsToFetch - 1),
                CanFetchMore = true
            };
        }

        public async Task<MessageThreadProvider> GetMessageThreadProvider(int messageThreadId)
        {
            var provider = new MessageThreadProvider();
            // Initialize must finish before the provider is handed out.
            await provider.Initialize(messageThreadId);
            return provider;
        }

        public async Task ChangeTitle(string newTitle, IMessageThreadTitleChangeRequest messageThreadTitleChangeRequest)
        {
            // A blank or whitespace-only title is rejected locally without calling the API.
            if (string.IsNullOrWhiteSpace(newTitle))
            {
                messageThreadTitleChangeRequest.TitleCouldNotBeChanged();
            }
            else
            {
                var nameHasBeenChanged = await TorrarelApi.ChangeMessageThreadTitle(newTitle, messageThreadTitleChangeRequest.ThreadId);

                // When the API reports failure, neither callback is made, so the caller hears
                // nothing.
                if (nameHasBeenChanged)
                {
                    messageThreadTitleChangeRequest.TitleHasBeenChanged(newTitle);
                }
            }
        }

        public async Task<MessageDetailSections> GetMessageDetails(int threadId, int messageId)
        {
            var instantMessageDetails = await TorrarelApi.GetInstantMessageDetails(threadId, messageId);

            if (instantMessageDetails == null)
            {
                return null;
            }

            return new MessageDetailSections
            {
                ReadMessageSection = ReadMessageSection.CreateItem(instantMessageDetails.UsersRead),
                NotReadMessageSection = NotReadMessageSection.CreateItem(instantMessageDetails.UsersNotRead),
            };
        }
    }

    public class MessageDetailSections
    {
        public NotReadMessageSection NotReadMessageSection { get; set; }
        public ReadMessageSection ReadMessageSection { get; set; }
    }

    public class NotReadMessageSection
    {
        public string Label { get; set; }
        public List<UserProfileSummaryDTO> Users { get; set; }

        /// <summary>
        /// ToList needs a non-null sequence, so the API details must carry both user lists.
        /// </summary>
        public static NotReadMessageSection CreateItem(IEnumerable<UserProfileSummaryDTO> usersNotRead)
        {
            return new NotReadMessageSection
            {
                Label = AppResources.SentTo,
                Users = usersNotRead.ToList()
            };
        }
    }

    public class ReadMessageSection
    {
        public string Label { get; set; }
        public List<UserReadProfileSummaryDTO> Users { get; set; }

        public static ReadMessageSection CreateItem(IEnumerable<UserReadProfileSummaryDTO> usersRead)
        {
            return new ReadMessageSection
            {
                Label = AppResources.ReadBy,
                Users = usersRead.ToList()
            };
        }
    }
}
