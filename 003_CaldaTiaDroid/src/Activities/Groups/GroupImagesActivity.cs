/*
 * Lists a group's images as text rows of file names on top of GroupListActivityBase, with pages
 * from a GroupImagesProvider sorted by the image sort options. A tap opens the full-screen gallery
 * over every image URL loaded so far.
 */
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using StudentEngage.Models.Dtos.Posts;
using CaldaTia.Core.Common;
using CaldaTia.Core.Services.Groups.Attachments;
using CaldaTia.Core.Services.Groups.Attachments.Files;
using CaldaTia.Core.ViewModels.Groups;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;

namespace CaldaTia.Droid.Activities.Groups
{
    /// <summary>A group's images (AppPage.GroupImages) through GroupImagesProvider; a tapped image opens the full-screen gallery there.</summary>
    [Activity(Label = "Group images", ScreenOrientation = ScreenOrientation.Portrait)]
    public class GroupImagesActivity : GroupListActivityBase<GroupImagesViewModel, PostedFileDTO, PostedFileDTO>, IGroupImagesList
    {
        private readonly GroupImagesProvider _provider = new GroupImagesProvider { SortOptions = SortOptionsProvider.GroupImagesSortOptions };

        protected override void OnCreate(Bundle savedInstanceState) =>
            OnCreateList(savedInstanceState, new GroupImagesViewModel(), Resource.Layout.simple_text_list_tile,
                view => new TextRowHolder(view, position => GoToViewFile(Items[position].Url)),
                Resource.Drawable.ic_feed, (holder, item, position) => ((TextRowHolder)holder).Text.Text = item.FileName);

        protected override Task<ProgressivelyLoaded<PostedFileDTO>> Fetch(int skip)
        {
            // Set on each fetch, since GroupId is only known after OnCreateList reads the intent.
            _provider.GroupId = GroupId;
            return _provider.GetFiles(skip);
        }

        protected override PostedFileDTO ToItem(PostedFileDTO dto) => dto;

        public Task<ProgressivelyLoaded<PostedFileDTO>> LoadMoreFiles(int alreadyVisibleItemsCount) => Fetch(alreadyVisibleItemsCount);

        /// <summary>
        /// Fills the given view with the full-width image at the URL.
        /// </summary>
        public void LoadImageIntoView(string postedImageUrl, ImageView imagePicture) => imagePicture.LoadFullWidthInheritImage(postedImageUrl);

        public void GoToViewFile(string fileUrl)
        {
            // The gallery gets only the pages already loaded and opens at the tapped URL's index;
            // with three images loaded, tapping the second opens at 1. A URL that appears twice
            // opens at its first occurrence.
            var urls = Items.Select(i => i.Url).ToList();
            Environment.NavigationService.ShowFullScreenImageGallery(urls, urls.IndexOf(fileUrl));
        }

        public View Inflate(int resource) => LayoutInflater.Inflate(resource, null, false);
    }
}
