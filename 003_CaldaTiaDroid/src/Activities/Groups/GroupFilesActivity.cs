/*
 * Lists a group's files on top of GroupListActivityBase, fetching pages from one
 * GroupFilesProvider that also holds the chosen sort order. Each row shows the file name with the
 * poster in parentheses, and a tap downloads that file through the download manager. Picking a
 * sort order re-sorts the provider and reloads from the first page.
 */
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using StudentEngage.Models.Dtos.Posts;
using CaldaTia.Core.Common;
using CaldaTia.Core.Services.Groups.Attachments;
using CaldaTia.Core.Services.Groups.Attachments.Files;
using CaldaTia.Core.ViewModels.Groups;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Infrastructure.Ioc;

namespace CaldaTia.Droid.Activities.Groups
{
    /// <summary>
    /// A group's files (AppPage.GroupFiles) through GroupFilesProvider: the toolbar's sort button
    /// picks one of SortOptionsProvider's orders, and a tapped file downloads.
    /// </summary>
    [Activity(Label = "Group files", ScreenOrientation = ScreenOrientation.Portrait)]
    public class GroupFilesActivity : GroupListActivityBase<GroupFilesViewModel, PostedFileDTO, PostedFileDTO>, IGroupFilesList, IFileDownloadRequest
    {
        /// <summary>
        /// One provider serves the activity's whole life, so a sort order chosen once applies to
        /// every later page and reload.
        /// </summary>
        private readonly GroupFilesProvider _provider = new GroupFilesProvider { SortOptions = SortOptionsProvider.GroupFilesSortOptions };

        protected override void OnCreate(Bundle savedInstanceState)
        {
            OnCreateList(savedInstanceState, new GroupFilesViewModel(), Resource.Layout.simple_text_list_tile,
                view => new TextRowHolder(view, position => GoToViewFile(Items[position].Url, Items[position].FileName)),
                Resource.Drawable.ic_feed, (holder, item, position) => ((TextRowHolder)holder).Text.Text = $"{item.FileName} ({item.PostedBy})");

            var sort = AddRightToolBarTextButton();
            sort.Text = GetString(Resource.String.group_sort);
            // The dialog lists option labels in SortOptions order, so the chosen index maps back
            // to the same option; index 1, for example, picks the second option.
            sort.Click += (s, e) => Environment.DialogService.ShowListMessage(_provider.SortOptions.Select(o => o.Label), sort.Text, index =>
            {
                _provider.SortBy(_provider.SortOptions.ElementAt(index));
                Reload();
            });
        }

        protected override Task<ProgressivelyLoaded<PostedFileDTO>> Fetch(int skip)
        {
            // GroupId is copied in on every fetch because OnCreateList only sets it after this
            // provider was built by the field initializer.
            _provider.GroupId = GroupId;
            return _provider.GetFiles(skip);
        }

        protected override PostedFileDTO ToItem(PostedFileDTO dto) => dto;

        /// <summary>
        /// Loading more files means fetching again with the visible count as skip.
        /// </summary>
        public Task<ProgressivelyLoaded<PostedFileDTO>> LoadMoreFiles(int alreadyVisibleItemsCount) => Fetch(alreadyVisibleItemsCount);

        public void GoToViewFile(string fileUrl, string fileName) => IocContainer.FileDownloadManager(this).DownloadFile(fileUrl, fileName);

        public View Inflate(int resource) => LayoutInflater.Inflate(resource, null, false);
    }
}
