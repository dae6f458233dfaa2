/*
 * Keeps the post's state in a PagePostProvider and copies it into plain widgets without bindings.
 * Every action goes through Run: the first load, a like, more comments, a new comment, an added
 * picture and a removal. Run awaits the work and then redraws the whole screen from the provider.
 * Comments are copied from the provider into a local list that the adapter reads; the list is
 * rebuilt and the adapter notified on each redraw. Pictures for a comment wait in _images until a
 * send completes. Each CommentHolder calls back into this activity to like or remove a comment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Pages.Posts;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Pages.PageTimeline;
using CaldaTia.Core.ViewModels.FeedPostDetail;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Pages
{
    /// <summary>
    /// A page post (AppPage.ViewPost for a page post) through PagePostProvider: the post and its
    /// likes, its comments oldest first with more of them on demand, likes on each comment, a new
    /// comment with pictures from the gallery, and on my page the removal of a comment.
    /// </summary>
    [Activity(Label = "Post", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PagePostActivity : AppCompatActivityBase<PostDetailsViewModel>, IPagePostCommentOptions
    {
        private readonly PagePostProvider _post = new PagePostProvider();
        /// <summary>
        /// Taken from IocCommon when the activity object is constructed, before OnCreate runs.
        /// </summary>
        private readonly IPagePostLikesService _likes = IocCommon.PagePostLikesService();
        /// <summary>
        /// _comments is the adapter's own list, refilled by Run from the provider; _images holds
        /// the pictures picked for the next comment.
        /// </summary>
        private readonly List<UserPagePostCommentDTO> _comments = new List<UserPagePostCommentDTO>();
        private readonly List<Base64ImageFromFile> _images = new List<Base64ImageFromFile>();

        public TextView PagePostPage { get; set; }
        public TextView PagePostBody { get; set; }
        public TextView PagePostLikes { get; set; }
        public Button PagePostLikeButton { get; set; }
        public Button PagePostMoreComments { get; set; }
        public RecyclerView PagePostComments { get; set; }
        public LinearLayout PagePostCommentBox { get; set; }
        public EditText PagePostCommentEditText { get; set; }
        public TextView PagePostCommentImages { get; set; }
        public Button PagePostAddPhotoButton { get; set; }
        public Button PagePostSendButton { get; set; }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_page_post);
            ViewModel = new PostDetailsViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));

            PagePostComments.SetLayoutManager(new LinearLayoutManager(this));
            // The adapter keeps _comments by reference, so Run can clear and refill it and then
            // notify. Each row is shown with _post.IsMyPage, which decides whether the remove
            // button appears.
            PagePostComments.SetAdapter(new TabListAdapter<UserPagePostCommentDTO>(_comments, Resource.Layout.page_post_comment_item,
                view => new CommentHolder(view, this), (holder, comment, position) => ((CommentHolder)holder).Show(comment, _post.IsMyPage)));
            PagePostMoreComments.Text = AppResources.SeeMore;
            PagePostAddPhotoButton.Text = AppResources.AddPhotoButton;
            PagePostSendButton.Text = AppResources.Comment;

            // Like or unlike is chosen from the post's current IsLikedByViewer; Run then redraws
            // the button label and like count from the post.
            PagePostLikeButton.Click += async (s, e) => await Run(() => _post.Post.IsLikedByViewer ? _likes.UnlikePost(_post.Post) : _likes.LikePost(_post.Post));
            PagePostMoreComments.Click += async (s, e) => await Run(_post.LoadMoreComments);
            // AddPhoto's task is discarded, so the click handler returns without waiting for the
            // picker.
            PagePostAddPhotoButton.Click += (s, e) => _ = AddPhoto();
            // Text and pictures are cleared only after PostComment completes without throwing, so
            // a failed send keeps them for another try.
            PagePostSendButton.Click += async (s, e) => await Run(async () =>
            {
                await _post.PostComment(PagePostCommentEditText.Text, _images);
                PagePostCommentEditText.Text = string.Empty;
                _images.Clear();
            });

            // The first load also goes through Run, which draws the screen once the provider has a
            // post.
            await Run(() => _post.Intitialize(ViewModel.PostId));
        }

        /// <summary>Does the work, then shows the post as it now is.</summary>
        private async Task Run(Func<Task> work)
        {
            await work();
            // While the provider has no post, nothing is drawn and the widgets keep their previous
            // contents.
            if (_post.Post == null)
                return;
            PagePostPage.Text = _post.Name;
            PagePostBody.Text = _post.Post.URLDecodedBody;
            PagePostLikes.Text = $"{_post.Post.LikeCount} {AppResources.Likes}";
            PagePostLikeButton.Text = _post.Post.IsLikedByViewer ? AppResources.unlike : AppResources.like;
            PagePostMoreComments.SetVisibility(_post.HasMoreComments);
            // The comment box is hidden when any of three flags is set: the view model's
            // PreventCommenting, the provider's PreventCommenting, or an archived post.
            PagePostCommentBox.SetVisibility(!(ViewModel.PreventCommenting || _post.PreventCommenting || _post.IsArchived));
            // For example, with 2 pictures waiting, PostedXImages is formatted with 2; with none,
            // the label is empty.
            PagePostCommentImages.Text = _images.Count == 0 ? string.Empty : string.Format(AppResources.PostedXImages, _images.Count);
            _comments.Clear();
            // Comments are read through the provider's indexer from 0 to CountOfComments minus
            // one. For example, 3 comments copy _post[0], _post[1] and _post[2], so after more
            // comments load or one is removed, the whole list is rebuilt.
            _comments.AddRange(Enumerable.Range(0, _post.CountOfComments).Select(i => _post[i]));
            PagePostComments.GetAdapter().NotifyDataSetChanged();
        }

        private async Task AddPhoto()
        {
            var url = await Environment.PhotoService.ChooseExistingPhoto();
            // A null url means no photo was chosen, so nothing is added.
            if (url == null)
                return;
            // The url becomes a local path, and the whole file is read and base64-encoded at once;
            // the picture is kept with the Image attachment type until the comment is sent.
            var path = new Uri(url).LocalPath;
            _images.Add(new Base64ImageFromFile { FileName = Path.GetFileName(path), ImagePath = path, ImageFile = Convert.ToBase64String(File.ReadAllBytes(path)), InstantMessageAttachmentType = AttachmentType.Image });
            // Run with empty work only redraws, so the picture count appears.
            await Run(() => Task.CompletedTask);
        }

        /// <summary>
        /// Comment likes go through PagePostCommentLikesHelper rather than _likes, chosen from the
        /// comment's own IsLikedByViewer; Run then redraws every row.
        /// </summary>
        private Task LikeOrUnlike(UserPagePostCommentDTO comment) => Run(() =>
            comment.IsLikedByViewer ? PagePostCommentLikesHelper.UnLikeComment(comment) : PagePostCommentLikesHelper.LikeComment(comment));

        /// <summary>On my page a comment can be removed, once confirmed.</summary>
        public void ArchivePostCommentOptions(UserPagePostCommentDTO comment) => _ = ArchiveComment(comment);

        private async Task ArchiveComment(UserPagePostCommentDTO comment)
        {
            // Any answer other than positive leaves the comment in place.
            if (await Environment.DialogService.Show(AppResources.Remove, AppResources.AreYouSure, AppResources.Yes, AppResources.No) != DialogResult.Positive)
                return;
            await Run(async () =>
            {
                // The comment leaves the provider's list only when the server call returns true;
                // Run then rebuilds _comments from the provider, so the row disappears.
                if (await Environment.TorrarelApi.ArchivePagePostComment(comment.CommentId))
                    _post.Comments.Remove(comment);
            });
        }

        /// <summary>
        /// A holder is reused for different comments. Show replaces _comment, so the click
        /// handlers, which are attached once in the constructor, always act on the comment last
        /// shown.
        /// </summary>
        private class CommentHolder : RecyclerView.ViewHolder
        {
            private readonly TextView _author, _body, _attachments;
            private readonly Button _like, _remove;
            private UserPagePostCommentDTO _comment;

            public CommentHolder(View view, PagePostActivity screen) : base(view)
            {
                _author = view.FindViewById<TextView>(Resource.Id.CommentAuthor);
                _body = view.FindViewById<TextView>(Resource.Id.CommentBody);
                _attachments = view.FindViewById<TextView>(Resource.Id.CommentAttachments);
                _like = view.FindViewById<Button>(Resource.Id.CommentLikeButton);
                _remove = view.FindViewById<Button>(Resource.Id.CommentRemoveButton);
                _like.Click += async (s, e) => await screen.LikeOrUnlike(_comment);
                _remove.Click += (s, e) => screen.ArchivePostCommentOptions(_comment);
                _remove.Text = AppResources.Remove;
            }

            public void Show(UserPagePostCommentDTO comment, bool isMyPage)
            {
                _comment = comment;
                _author.Text = comment.Profile?.DisplayName;
                _body.Text = comment.URLDecodedBody;
                // Attachment names are joined with commas, and the line is hidden when the comment
                // has none.
                _attachments.Text = string.Join(", ", comment.Attachments.Select(a => a.Name));
                _attachments.SetVisibility(comment.Attachments.Count > 0);
                // For example, a liked comment with 4 likes shows the unlike text followed by
                // "(4)".
                _like.Text = $"{(comment.IsLikedByViewer ? AppResources.unlike : AppResources.like)} ({comment.LikeCount})";
                _remove.SetVisibility(isMyPage);
            }
        }
    }
}
