using System.Collections.Generic;
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.Posts;
using CaldaTia.Core.Environment;
using CaldaTia.Environment;
using CaldaTia.Network;

namespace CaldaTia.Core.Services.Groups.Attachments.Files
{
    public class GroupFilesProvider : GroupFilesProviderBase
    {
        /// <summary>
        /// Only TorrarelApiException is handled. Forbidden aborts the unit of work. Every handled
        /// case returns null, which the base turns into an empty page.
        /// </summary>
        protected override async Task<List<PostedFileDTO>> GetFilesInternal(int skip)
        {
            List<PostedFileDTO> postedFileList = null;

            try
            {
                postedFileList = await TorrarelApi.GetGroupFiles(GroupId, skip, NumberOfItemsToFetch, SelectedSortOption);
            }
            catch (TorrarelApiException e)
            {
                if (e.Response.ResponseCode == ResponseStatusCode.Forbidden)
                {
                    await AppEnvironment.Current.NavigationService.AbortUnitOfWork(e);
                }
            }

            return postedFileList;
        }
    }
}
