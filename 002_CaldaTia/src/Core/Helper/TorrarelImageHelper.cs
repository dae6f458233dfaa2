/*
 * Starts one TorrarelImage.GetImage fetch per user, keyed by user id, and waits for all of them
 * together. It returns the id/result pairs. The two overloads differ only in which DTO fields
 * supply the id and the image URL.
 */
using StudentEngage.Models.Dtos.Likes;
using StudentEngage.Models.Dtos.Profile;

namespace CaldaTia.Core.Helper;

public class TorrarelImageHelper
{
    public static async Task<List<KeyValuePair<int, string>>> FetchUserImageFilesAsync(
        List<UserProfileSummaryDTO> users)
    {
        Dictionary<int, Task<string>> tasks = new Dictionary<int, Task<string>>();
        foreach (UserProfileSummaryDTO u in users)
        {
            var task = new TorrarelImage(u.ImageUrl).GetImage();
            // Dictionary.Add throws ArgumentException on a repeated id, so each id must appear
            // only once in the input list.
            tasks.Add(u.Id, task);
        }

        await Task.WhenAll(tasks.Values);
        // After WhenAll every task has finished, so Result does not block; if any fetch failed,
        // the await above rethrows and no list is returned.
        return tasks.Select(t => new KeyValuePair<int, string>(t.Key, t.Value.Result)).ToList();
    }

    public static async Task<List<KeyValuePair<int, string>>> FetchUserImageFilesAsync(
        List<ApiLikeDTO> likeUsers)
    {
        Dictionary<int, Task<string>> tasks = new Dictionary<int, Task<string>>();
        foreach (var u in likeUsers)
        {
            var task = new TorrarelImage(u.ProfileImageUrl).GetImage();
            tasks.Add(u.UserId, task);
        }

        await Task.WhenAll(tasks.Values);
        return tasks.Select(t => new KeyValuePair<int, string>(t.Key, t.Value.Result)).ToList();
    }
}
