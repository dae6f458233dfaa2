using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using Plugin.CurrentActivity;
using ReactiveUI;
using ReactiveUI.AndroidX;
using Square.Picasso;
using StudentEngage.Models;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core;
using CaldaTia.Core.Common;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Dto.Feed;
using CaldaTia.Droid.Adapters;
using CaldaTia.Droid.Infrastructure.Accessibility;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Environment;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Localization.Resources;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace CaldaTia.Droid.Views.Feed
{
    /// <summary>
    /// Binds one feed post to its row. Call Initialise after the view model is set; the constructor
    /// only wires views and bindings.
    /// </summary>
    public class FeedListItem : ReactiveRecyclerViewViewHolder<FeedPostDtoViewModel>
    {
        private readonly ImageView _posterImageView;
        public readonly View ShadowView;
        private readonly TextView _likesNumberTextView;
        private readonly TextView _commentsNumberTextView;
        private readonly TextView _posterNameTextView;
        private readonly TextView _timelineTextView;
        private readonly ImageView _actionImageView;
        private readonly TextView _feedTextView;
        private readonly RelativeLayout _youtubeView;
        private readonly LinearLayout _urlThumbnailView;
        private readonly ImageViewPager _postImageViewPager;
        private readonly LinearLayout _filesLinearLayout;
        private readonly TextView _dateTextView;
        private readonly LinearLayout _likeButtonImageLayout;
        private readonly ImageView _likeButtonImageView;
        private readonly ImageView _commentButtonImageView;
        private readonly LinearLayout _likeCommentActionLayout;

        private readonly FeedName _feedName;
        private readonly IFeedActivity _feedActivity;
        private readonly FeedImagesPagerAdapter _imagesAdapter;

        //using below as temp workaround as observing viewModel.ContentType will get called on the first time the viewmodel is loaded, which is before Initialise method is called
        private bool _hasLoaded;

        /// <summary>
        /// A null itemView leaves every field null, so Initialise and SetAccessibility would throw
        /// on such an instance.
        /// </summary>
        public FeedListItem(View itemView, IFeedActivity feedActivity, FeedName feedName) : base(itemView)
        {
            if (itemView != null)
            {
                _posterImageView = itemView.FindViewById<ImageView>(Resource.Id.poster_imageView);
                ShadowView = itemView.FindViewById<View>(Resource.Id.shadowView);
                _posterNameTextView = itemView.FindViewById<TextView>(Resource.Id.poster_name_textView);
                _timelineTextView = itemView.FindViewById<TextView>(Resource.Id.timeline_textView);
                _actionImageView = itemView.FindViewById<ImageView>(Resource.Id.action_imageView);
                _feedTextView = itemView.FindViewById<TextView>(Resource.Id.feed_textView);
                _youtubeView = itemView.FindViewById<RelativeLayout>(Resource.Id.youtube_view);
                _urlThumbnailView = itemView.FindViewById<LinearLayout>(Resource.Id.urlThumbnailView_layout);
                _postImageViewPager = itemView.FindViewById<ImageViewPager>(Resource.Id.imageViewPager);
                _filesLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.filesLinearLayout);
                _likesNumberTextView = itemView.FindViewById<TextView>(Resource.Id.likes_number_textView);
                _commentsNumberTextView = itemView.FindViewById<TextView>(Resource.Id.comments_number_textView);

                _dateTextView = itemView.FindViewById<TextView>(Resource.Id.date_textView);
                _likeButtonImageLayout = itemView.FindViewById<LinearLayout>(Resource.Id.like_linearLayout);
                _likeButtonImageView = itemView.FindViewById<ImageView>(Resource.Id.like_imageView);
                _commentButtonImageView = itemView.FindViewById<ImageView>(Resource.Id.comment_imageView);
                _likeCommentActionLayout = itemView.FindViewById<LinearLayout>(Resource.Id.actions_linearLayout);

                _feedActivity = feedActivity;
                _feedName = feedName;

                // One pager adapter per holder; Initialise swaps its ImageUrLs on each bind
                // instead of creating a new adapter.
                _imagesAdapter = new FeedImagesPagerAdapter();
                _postImageViewPager.Adapter = _imagesAdapter;

                // The bindings follow the view model the adapter hands this holder.
                SetBindings();

                // Taps act on the post the row shows when tapped.
                _likeButtonImageLayout.Click += (s, e) => ViewModel?.ToggleLikeCommand.ExecuteCommand();
                _likesNumberTextView.Click += (s, e) => ViewModel?.NavigateToPostLikesScreenCommand.ExecuteCommand();
                _commentButtonImageView.Click += (s, e) => ViewModel?.NavigateToViewPostCommand.ExecuteCommand();
                _commentsNumberTextView.Click += (s, e) => ViewModel?.NavigateToViewPostCommand.ExecuteCommand();
                _actionImageView.Click += (s, e) => ViewModel?.ExpandButtonCommand.ExecuteCommand();
                _posterNameTextView.Click += (s, e) => ViewModel?.NavigateToPosterCommand.ExecuteCommand();
                _timelineTextView.Click += (s, e) => ViewModel?.NavigateToPostTimelineCommand.ExecuteCommand();

                // Keeps the shadow overlay drawn above its siblings in the layout.
                ShadowView.BringToFront();
            }
        }

        /// <summary>
        /// Resets every part's visibility on each call, because a recycled holder still shows the
        /// previous post's state.
        /// </summary>
        public void Initialise()
        {
            var type = ViewModel.ContentType;

            // Opening the full-screen image viewer goes through this callback, taken from the
            // current post.
            _imagesAdapter.OpenImageViewScreenCallBack = ViewModel.ParentFeedSuppressRefresh;

            _youtubeView.SetVisibility(type == FeedPostContentType.Youtube);
            _postImageViewPager.SetVisibility(type == FeedPostContentType.AttachedImages ||
                                              type == FeedPostContentType.AttachedFilesAndImages);
            _filesLinearLayout.SetVisibility(type == FeedPostContentType.AttachedFiles ||
                                             type == FeedPostContentType.AttachedFilesAndImages);
            _likeCommentActionLayout.SetVisibility(ViewModel.IsLikeAndCommentButtonLayoutVisible);
            _likesNumberTextView.SetVisibility(ViewModel.IsLikeAndCommentButtonLayoutVisible);
            _commentsNumberTextView.SetVisibility(ViewModel.IsCommentTextVisible);
            _commentButtonImageView.SetVisibility(ViewModel.IsCommentButtonVisible);
            _feedTextView.SetVisibility(ViewModel.IsFeedTextVisible);
            _actionImageView.SetVisibility(ViewModel.IsExpandButtonVisible);
            // && binds tighter than ||, so OpenGraph posts show the thumbnail even when
            // OpenGraphContent is null; Link posts need it non-null.
            _urlThumbnailView.SetVisibility(ViewModel.OpenGraphContent != null &&
                                            type == FeedPostContentType.LoadingOpenGraph || 
                                            type == FeedPostContentType.OpenGraphContent);
            _posterImageView.LoadSmallProfileImage(ViewModel.DisplayPoster.ImageUrl);
            _posterNameTextView.Text = ViewModel.DisplayPoster.DisplayName;
            _timelineTextView.Text = ViewModel.PostedOnTimeLineDisplay;
            _feedTextView.SetFormattedText(ViewModel.FeedText);

            // Text-only posts and logged-out users never get the "see more" collapse.
            if (AppEnvironmentDroid.Current.IsLoggedIn && type != FeedPostContentType.Text)
                _feedTextView.MakeResizable(ViewModel.FeedTextNumberOfLines,
                    AppResources.SeeMore);

            _dateTextView.Text = ViewModel.TimestampDisplay;

            // Link posts have no case here, so only their thumbnail visibility is set above.
            switch (type)
            {
                case FeedPostContentType.AttachedFiles:
                    ShowFileView(_filesLinearLayout);
                    break;
                case FeedPostContentType.AttachedImages:
                    var photos = ViewModel.AttachedImages;
                    _postImageViewPager.SetNumberOfPhotos(photos.Count);
                    _imagesAdapter.ImageUrLs = photos.Select(x => x.Image).ToList();
                    _imagesAdapter.NotifyDataSetChanged();
                    break;
                // Same as the Files and Photo cases together; files are built first, then the
                // pager is filled.
                case FeedPostContentType.AttachedFilesAndImages:
                    ShowFileView(_filesLinearLayout);
                    var photos2 = ViewModel.AttachedImages;
                    _postImageViewPager.SetNumberOfPhotos(photos2.Count);
                    _imagesAdapter.ImageUrLs = photos2.Select(x => x.Image).ToList();
                    _imagesAdapter.NotifyDataSetChanged();
                    break;
                case FeedPostContentType.Youtube:
                    _youtubeView.ShowYouTubeVideoThumbnailInWebView(ViewModel.YoutubeUrl, _feedActivity);
                    break;
                case FeedPostContentType.OpenGraphContent:
                    _urlThumbnailView.ShowOpenGraphContent(ViewModel.OpenGraphContent);
                    break;
                case FeedPostContentType.Text:
                    //nothing to do
                    break;
            }
            // Runs after the content is set so the description and actions match the current post.
            SetAccessibility();

            // Set last, so the ContentType binding ignores changes made before the first full
            // bind.
            _hasLoaded = true;
        }

        /// <summary>
        /// Rebuilds the full list of screen-reader actions each time; it does nothing while no
        /// accessibility service is on.
        /// </summary>
        private void SetAccessibility()
        {
            if (AppEnvironmentDroid.Current.IsAccessibilityServiceEnabled && ItemView != null && ViewModel != null)
            {
                var accessibilityActions = new List<CustomAccessibilityAction>();

                if (ViewModel.IsLoggedIn && ViewModel.DisplayPoster != null)
                {
                    if (ViewModel.DisplayPoster.Type == PosterType.PORTAL)
                    {
                        // Portal posters get no "view page" action on the Post feed.
                        if (_feedName != FeedName.Page)
                        {
                            accessibilityActions.Add(new CustomAccessibilityAction()
                            {
                                ID = Resource.Id.action_viewPoster,
                                Description = AppResources.ViewPage,
                                ActionCommand = ViewModel.NavigateToPosterCommand
                            });
                        }
                    }
                    else
                    {
                        accessibilityActions.Add(new CustomAccessibilityAction()
                        {
                            ID = Resource.Id.action_viewPoster,
                            Description = AppResources.ViewPosterProfile,
                            ActionCommand = ViewModel.NavigateToPosterCommand
                        });
                    }
                }

                if (ViewModel.IsLikeAndCommentButtonLayoutVisible)
                {
                    // "View likes" is offered only when there is at least one like.
                    if (ViewModel.Likes > 0)
                    {
                        accessibilityActions.Add(new CustomAccessibilityAction()
                        {
                            ID = Resource.Id.action_viewLikes,
                            Description = AppResources.ViewPostLikes,
                            ActionCommand = ViewModel.NavigateToPostLikesScreenCommand
                        });
                    }

                    // The label follows LikedByUser at the time of this call; a later toggle
                    // changes it only when SetAccessibility runs again.
                    accessibilityActions.Add(new CustomAccessibilityAction()
                    {
                        ID = 2131296573,
                        Description = ViewModel.LikedByUser ? AppResources.unlike : AppResources.like,
                        ActionCommand = ViewModel.ToggleLikeCommand
                    });

                    if (ViewModel.IsCommentButtonVisible)
                    {
                        accessibilityActions.Add(new CustomAccessibilityAction()
                        {
                            ID = Resource.Id.action_comment,
                            Description = AppResources.Comment,
                            ActionCommand = ViewModel.NavigateToViewPostCommand
                        });
                    }
                }

                // Matches menu items by their localized display text, so the actions follow the
                // same language resources as the menu.
                foreach (var item in ViewModel.ExpandButtonItems)
                {
                    if (item.DisplayText == AppResources.Remove)
                    {
                        accessibilityActions.Add(new CustomAccessibilityAction()
                        {
                            ID = Resource.Id.action_transferOwnership,
                            Description = AppResources.RemovePost,
                            ActionCommand = ViewModel.RemovePostCommand
                        });
                    }
                    if (item.DisplayText == AppResources.Report)
                    {
                        accessibilityActions.Add(new CustomAccessibilityAction()
                        {
                            ID = Resource.Id.action_report,
                            Description = AppResources.ReportPost,
                            ActionCommand = ViewModel.NavigateToReportPostCommand
                        });
                    }
                }

                ItemView.ContentDescription = ViewModel.GetPostAccessibilityDescription();

                ViewCompat.SetAccessibilityDelegate(ItemView, new CustomAccessibilityActionDelegate(accessibilityActions));
            }
        }

        /// <summary>
        /// Clears old rows first so a recycled holder never keeps the previous post's files. A null
        /// list hides the layout; an empty list leaves it visible with no rows.
        /// </summary>
        public void ShowFileView(LinearLayout linearLayout)
        {
            linearLayout.RemoveAllViews();
            var files = ViewModel.AttachedFiles;
            if (files == null)
            {
                linearLayout.SetVisibility(false);
                return;
            }
            foreach (var file in files)
            {
                // Inflates from the current activity, not from the layout's own context.
                var fileView = LayoutInflater.From(CrossCurrentActivity.Current.Activity).Inflate(Resource.Layout.feed_post_file_view, linearLayout, false);
                var filename = fileView.FindViewById<TextView>(Resource.Id.filename_textView);
                var icon = fileView.FindViewById<ImageView>(Resource.Id.filename_imageView);
                filename.Text = file.Filename;
                // Only the icon is clickable, not the filename text.
                icon.Click += (sender, args) => _feedActivity.GoToViewFile(file.DownloadURL, file.Filename);
                linearLayout.AddView(fileView);
            }

            linearLayout.SetVisibility(true);
        }

        #region Bindings

        /// <summary>
        /// Called from the constructor, before the first Initialise.
        /// </summary>
        private void SetBindings()
        {
            ViewModel.WhenAnyValue(x => x.DisplayPoster)
                .Subscribe(x => SetAccessibility());

            ViewModel.WhenAnyValue(x => x.FeedText)
                .Subscribe(x => SetAccessibility());

            // Only a change to Text after the first load triggers a full re-initialise; changes to
            // other types are ignored here.
            ViewModel.WhenAnyValue(x => x.ContentType)
                .Where(v => v.Equals(FeedPostContentType.Text) && _hasLoaded)
                .Subscribe(x => Initialise());
        }

        #endregion
    }
}
