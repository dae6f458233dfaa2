/*
 * Creates an instant-message thread with one recipient id and navigates to it if the API creates
 * it; the return value says whether navigation happened.
 */
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;

namespace CaldaTia.Core.Messages.NewMessageThread;

public static class MessageThreadCreator
{
    private static AppEnvironment Environment => AppEnvironment.Current;

    public static async Task<bool> CreateMessageThreadAndNavigate(int recipientId)
    {
        var user = new UserProfileSummaryDTO {Id = recipientId};

        var threadBuilder = new NewMessageThreadBuilder();
        threadBuilder.AddRecipient(user);
        var createResult = await threadBuilder.CreateThread();
        // A null API result means no thread was created, so the method returns false and stays on
        // the current page.
        if (createResult == null)
        {
            return false;
        }

        Environment.NavigationService.NavigateTo(
            AppPage.InstantMessageThread,
            new ChatThreadParameter {ChatType = ChatType.InstantMessage, ThreadId = createResult.ThreadId.ToString()});
        return true;
    }
}
