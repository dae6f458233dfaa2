/*
 * Supplies the raw image list for a group, one batch at a time, to the paging logic in
 * GroupFilesProviderBase.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.Posts;
using CaldaTia.Core.Environment;
using CaldaTia.Environment;
using CaldaTia.Network;

namespace CaldaTia.Core.Services.Groups.Attachments.Files
{
    public class GroupImagesProvider : GroupFilesProviderBase
    {
        protected override async Task<List<PostedFileDTO>> GetFilesInternal(int skip)
        {
            List<PostedFileDTO> postedFiles = null;
            try
            {
                postedFiles = await TorrarelApi.GetGroupImages(GroupId, skip, NumberOfItemsToFetch, SelectedSortOption);
            }
            catch (TorrarelApiException e)
            {
                // Only a Forbidden response aborts the unit of work. Other API error codes are
                // swallowed, so null is returned and GetFiles turns it into a default page.
                // Exceptions of other types propagate.
                if (e.Response.ResponseCode == ResponseStatusCode.Forbidden)
                {
                    await AppEnvironment.Current.NavigationService.AbortUnitOfWork(e);
                }
            }

            return postedFiles;
        }
    }
}
