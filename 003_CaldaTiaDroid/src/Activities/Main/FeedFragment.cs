using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using ReactiveUI;
using CaldaTia.Core;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Dto.Feed;
using CaldaTia.Core.ViewModels.Home;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Views.Feed;
using CaldaTia.Localization.Resources;
using CaldaTia.Droid.Infrastructure.Listeners;

namespace CaldaTia.Droid.Activities.Main
{
    /// <summary>
    /// The Feed page of the main screen: the unified news feed, newest first and paged (each post
    /// a FeedListItem, which this page hosts as its IFeedActivity), a button for a new post when
    /// the user may post, pull to refresh.
    /// </summary>
    public class FeedFragment : MainTabFragment<FeedViewModel>, IFeedActivity
    {
        private View _view;
        private WebView _webView;

        private SwipeRefreshLayout SwipeRefreshLayout => _view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout);
        private RecyclerView List => _view.FindViewById<RecyclerView>(Resource.Id.list);
        private View EmptyView => _view.FindViewById(Resource.Id.empty_view);
        private Button ActionButton => _view.FindViewById<Button>(Resource.Id.list_action_button);

        public FeedFragment(FeedViewModel viewModel) : base(viewModel)
        {
        }

        protected override void Refresh() => ViewModel.ExecuteLoadCommand();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.fragment_main_list, container, false);

            List.SetLayoutManager(new LinearLayoutManager(Context));
            List.SetAdapter(new TabListAdapter<FeedPostDtoViewModel>(
                ViewModel.Items,
                Resource.Layout.feed_list_item,
                view => new FeedListItem(view, this, FeedName.Unified),
                (holder, item, position) => ((FeedListItem)holder).Initialise()));
            List.AddOnScrollListener(new RecyclerViewLoadMoreScrollListener(ViewModel));

            EmptyView.CustomizeEmptyView(ViewModel.EmptyViewTitle, ViewModel.EmptyViewDescription, Resource.Drawable.ic_feed);

            ActionButton.Text = AppResources.NewPost;
            ActionButton.Visibility = ViewModel.IsActionButtonVisible.ToVisibility();
            this.BindCommand(ViewModel, vm => vm.ActionButtonCommand, v => v.ActionButton);

            SwipeRefreshLayout.Refresh += (s, e) => ViewModel.ExecuteRefreshCommand();
            this.WhenAnyValue(x => x.ViewModel.IsBusy)
                .Subscribe(busy => SwipeRefreshLayout.Refreshing = busy);
            this.WhenAnyValue(x => x.ViewModel.IsZeroStateViewVisible)
                .Subscribe(empty => EmptyView.Visibility = empty.ToVisibility());

            return _view;
        }

        public View Inflate(int resource) => LayoutInflater.Inflate(resource, null, false);

        /// <summary>A post's file opens in the app that views it.</summary>
        public void GoToViewFile(string fileUrl, string fileName)
        {
            if (string.IsNullOrEmpty(fileUrl))
                return;

            StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(fileUrl)));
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
