using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ReactiveUI;
using CaldaTia.Core;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Dto.Feed;
using CaldaTia.Core.ViewModels.Home;
using StudentEngage.Models.Dtos.Feed;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Infrastructure.Ioc;
using CaldaTia.Droid.Views.Feed;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Main
{
    /// <summary>
    /// The Feed page of the main screen: the unified news feed, newest first and paged (each post
    /// a FeedListItem, which this page hosts as its IFeedActivity), a button for a new post when
    /// the user may post, pull to refresh.
    /// </summary>
    public class FeedFragment : ListTabFragment<FeedViewModel, FeedPostDtoViewModel, FeedPostDTO>, IFeedActivity
    {
        private WebView _webView;
        private IFileDownloadManager _fileDownloadManager;

        public FeedFragment(FeedViewModel viewModel) : base(viewModel)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var page = CreateListView(inflater, container, new TabListAdapter<FeedPostDtoViewModel>(
                ViewModel.Items,
                Resource.Layout.feed_list_item,
                view => new FeedListItem(view, this, FeedName.Unified),
                (holder, item, position) => ((FeedListItem)holder).Initialise()), Resource.Drawable.ic_feed);

            ActionButton.Text = AppResources.NewPost;
            ActionButton.Visibility = ViewModel.IsActionButtonVisible.ToVisibility();
            this.BindCommand(ViewModel, vm => vm.ActionButtonCommand, v => v.ActionButton);

            return page;
        }

        public View Inflate(int resource) => LayoutInflater.Inflate(resource, null, false);

        /// <summary>A post's file is downloaded, then opens in the app that views it.</summary>
        public void GoToViewFile(string fileUrl, string fileName)
        {
            if (string.IsNullOrEmpty(fileUrl))
                return;

            _fileDownloadManager ??= IocContainer.FileDownloadManager(Activity as IFileDownloadRequest);
            _fileDownloadManager.DownloadFile(fileUrl, fileName);
        }

        public void AssignWebView(WebView webView)
        {
            _webView = webView;
        }

        public override void OnPause()
        {
            base.OnPause();
            _webView?.OnPause();
        }
    }
}
