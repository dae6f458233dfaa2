/*
 * Builds the post detail screen: it creates the view model, reads the navigation parameter from
 * the Intent, then wires views to the view model before loading. The comments list shows the view
 * model's own Comments collection, and observers write the post's fields and the comment count
 * into text views. The send button fills CommentUpdate and runs PostCommentCommand, and a non-null
 * NewComment clears the input. LoadCommand runs last, after every subscription exists, so whatever
 * it sets reaches the views.
 */
using System;
using System.Reactive.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ReactiveUI;
using StudentEngage.Models.Dtos.Posts;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Dto.Home;
using CaldaTia.Core.ViewModels.FeedPostDetail;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Posts
{
    /// <summary>
    /// A post with its author, likes and comments count, its comments (one line each: author and
    /// text) and a field to comment, unless commenting is prevented.
    /// </summary>
    [Activity(Label = "Post", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PostDetailsActivity : AppCompatActivityBase<PostDetailsViewModel>
    {
        /// <summary>
        /// Each of these properties calls FindViewById on every access instead of caching the view,
        /// so they only work once the layout has been set in OnCreate.
        /// </summary>
        private TextView PostAuthor => FindViewById<TextView>(Resource.Id.post_author);
        private TextView PostText => FindViewById<TextView>(Resource.Id.post_text);
        private TextView PostLikes => FindViewById<TextView>(Resource.Id.post_likes);
        private TextView PostComments => FindViewById<TextView>(Resource.Id.post_comments);
        private RecyclerView CommentsList => FindViewById<RecyclerView>(Resource.Id.comments_list);
        private EditText CommentText => FindViewById<EditText>(Resource.Id.comment_text);
        private Button CommentSend => FindViewById<Button>(Resource.Id.comment_send);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_post_details);

            ViewModel = new PostDetailsViewModel();
            // Must run before the lines below that read PreventCommenting and PostId from the view
            // model.
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));

            CommentsList.SetLayoutManager(new LinearLayoutManager(this));
            // The adapter is handed ViewModel.Comments itself, not a copy. Rows get a null tap
            // handler, and a comment by "sam" saying "hi" shows as "sam: hi".
            CommentsList.SetAdapter(new TabListAdapter<ApiCommentDTO>(ViewModel.Comments, Resource.Layout.simple_text_list_tile,
                view => new TextRowHolder(view, null),
                (holder, comment, position) => ((TextRowHolder)holder).Text.Text = $"{comment.AuthorUsername}: {comment.Content}"));

            // WhereNotNull skips the empty Post the view model holds before loading finishes.
            this.WhenAnyValue(x => x.ViewModel.Post)
                .WhereNotNull()
                .Subscribe(post =>
                {
                    PostAuthor.Text = post.AuthorDisplayName;
                    PostText.Text = post.Content;
                    PostLikes.Text = LikesStringHelper.GetShort(post.NumberOfLikes);
                });
            // Both this value and the post's fields are rewritten on each change, so the header
            // follows comments added after the load.
            this.WhenAnyValue(x => x.ViewModel.Comments.Count)
                .Subscribe(count => PostComments.Text = StringHelper.CommentsString(count));

            // Visibility is decided once here. A later change to PreventCommenting does not show
            // or hide the field or the button.
            CommentText.Visibility = (!ViewModel.PreventCommenting).ToVisibility();
            CommentSend.Visibility = CommentText.Visibility;
            CommentSend.Text = AppResources.Comment;
            CommentSend.Click += (s, e) =>
            {
                // A fresh update is built on each tap from the text as typed; nothing here checks
                // it for emptiness.
                ViewModel.CommentUpdate = new ApiCommentUpdateDTO { Content = CommentText.Text, ParentPostID = ViewModel.PostId };
                ViewModel.PostCommentCommand.ExecuteCommand();
            };
            // The field is cleared only when NewComment is set to a non-null value.
            this.WhenAnyValue(x => x.ViewModel.NewComment)
                .WhereNotNull()
                .Subscribe(_ => CommentText.Text = string.Empty);

            ViewModel.LoadCommand.ExecuteCommand();
        }
    }
}
