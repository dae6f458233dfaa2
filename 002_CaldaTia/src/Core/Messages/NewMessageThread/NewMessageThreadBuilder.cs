/*
 * Gathers recipients and an optional title for a new instant-message thread, then asks the API to
 * create it. The recipient list holds no duplicate ids, and ThreadCanHaveTitle is true only with
 * two or more recipients.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.InstantMessaging;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.Messages.NewMessageThread;

public class NewMessageThreadBuilder
{
    public List<UserProfileSummaryDTO> Recipients { get; set; }
    public bool HasRecipients => Recipients.Count > 0;
    public string Title { get; set; }
    public bool ThreadCanHaveTitle => Recipients.Count > 1;

    public NewMessageThreadBuilder()
    {
        Recipients = new List<UserProfileSummaryDTO>();
    }

    public void AddRecipient(UserProfileSummaryDTO user)
    {
        // Recipients are compared by Id, so adding the same user twice leaves a single entry.
        if (Recipients.All(r => r.Id != user.Id))
        {
            Recipients.Add(user);
        }
    }

    public void RemoveRecipient(UserProfileSummaryDTO user)
    {
        // Removes every entry with that Id, not just the passed instance.
        Recipients.RemoveAll(r => r.Id == user.Id);
    }

    public bool CheckIfUserIsRecipient(int userId)
    {
        return Recipients.Any(r => r.Id == userId);
    }

    public async Task<NewThreadCreationDTO> CreateThread()
    {
        // UserIds is a deferred query over Recipients, so it reflects the list at the moment it is
        // enumerated.
        var creationRequest = new NewThreadCreationRequestDTO
        {
            Title = Title,
            UserIds = Recipients.Select(r => r.Id)
        };
        return await AppEnvironment.Current.TorrarelApi.CreateThread(creationRequest);
    }

    public IEnumerable<UserProfileSummaryDTO> GetRecipients()
    {
        // Gives the recipients sorted by display name without reordering the underlying list.
        return Recipients.OrderBy(r => r.DisplayName);
    }
}
