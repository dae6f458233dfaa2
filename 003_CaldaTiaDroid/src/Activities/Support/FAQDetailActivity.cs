/*
 * Shows one FAQ entry: a header, an HTML body in a WebView, an image pager, downloadable
 * attachments, and a like/dislike rating with an optional comment. OnCreate builds the view model
 * from the navigation parameter carried in the Intent, starts loading, and then subscribes the
 * views to the view model's flags. The HTML body, images and attachment rows are built only when
 * their visibility flag turns true, so content that arrives after loading still appears.
 * Pull-to-refresh reruns the same load method, and a tap on an attachment row goes through the
 * file download manager taken from the IoC container.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Net;
using Android.Views;
using Android.Widget;
using CaldaTia.Core;
using CaldaTia.Core.ViewModels.Support;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Adapters;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Infrastructure.Ioc;
using CaldaTia.Droid.Infrastructure.Utilities;
using ReactiveUI;
using System.Reactive.Linq;
using CaldaTia.Localization.Resources;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Core.Extensions;

namespace CaldaTia.Droid.Activities.Support
{
    [Activity(Label = "FAQDetailActivity")]
	public class FAQDetailActivity : AppCompatActivityBase<FAQDetailViewModel>, IFileDownloadRequest
	{
        /// <summary>
        /// Replaced by a new adapter on every SetupImages call, so images are never appended to an
        /// earlier list.
        /// </summary>
        FeedImagesPagerAdapter _imagesAdapter;
        /// <summary>
        /// Created in OnCreate with this activity, which implements IFileDownloadRequest, and used
        /// by the attachment click handlers.
        /// </summary>
        IFileDownloadManager _fileDownloadManager;

        /// <summary>
        /// Looked up by id on every access instead of being cached in a field.
        /// </summary>
        Button SubmitAnEnquiryButton => FindViewById<Button>(Resource.Id.submitAnEnquiryButton);
        Button SubmitFeedback => FindViewById<Button>(Resource.Id.submitFeedback);
        MySwipeRefreshLayout SwipeRefresh { get; set; }
        AndroidX.Core.Widget.NestedScrollView MainContainer { get; set; }
        TextView HelpQueryTextView { get; set; }
        TextView ThankyouFeedbackTextView { get; set; }
        TextView FAQHeaderTextView { get; set; }
        Android.Webkit.WebView ContentWebView { get; set; }
        ImageViewPager FAQImageViewPager { get; set; }
        TextView MoreQuestionsTextView { get; set; }
        TextView AttachmentsLabel { get; set; }
        LinearLayout FilesLinearLayout { get; set; }
        ImageButton LikeButton { get; set; }
        FrameLayout LikeButtonBackground { get; set; }
        ImageButton DislikeButton { get; set; }
        FrameLayout DislikeButtonBackground { get; set; }
        LinearLayout FeedBackResponseLayout { get; set; }
        LinearLayout FeedbackButtonLayout { get; set; }
        EditText CommentEditText { get; set; }

        protected override  void OnCreate(Android.OS.Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentAndWireUp(Resource.Layout.activity_faq_detail);
            // Must be assigned before any attachment row can be clicked, because the click
            // handlers read it.
            _fileDownloadManager = IocContainer.FileDownloadManager(this);
            // The view model is built here, so everything below that reads ViewModel has to follow
            // this assignment.
            ViewModel = new FAQDetailViewModel
            {
                NavigationParameter = new NavigationParameterStore(Intent).Get<Core.NavigationParameters.FAQDetailNavigationParameter>()
            };
            Title = AppResources.FAQs;
            ToolbarTitle.EnableAccessibilityHeading();
            AddSearchIconToToolbarWithAction();
            //trigger the load command
            ViewModel.ExecuteLoadCommand();
            // The load method itself is handed to the refresh layout, so a pull reloads the same
            // way as the first load.
            SwipeRefresh.SetWithAction(ViewModel.ExecuteLoadCommand);
            SetBindings();
			SetValues();
			// Runs once up front so the pager has an adapter and a photo count even before images
			// arrive.
			SetupImages();
		}
		/// <summary>
		/// Only the rating backgrounds and the body are drawn by hand; the rest are plain one-way
		/// bindings, plus a two-way binding for the comment text.
		/// </summary>
		void SetBindings()
		{
            
            // Loading Indicator Binding
            ViewModel.WhenAnyValue(x => x.IsBusy)
                .Subscribe(isBusy => SwipeRefresh.ToggleLoader(isBusy));

            //Main Container Visibility
            this.WhenAnyValue(v => v.ViewModel.AllDataLoaded)
                .Subscribe(isLoaded => MainContainer.Visibility = (isLoaded ? ViewStates.Visible : ViewStates.Invisible));


            //AttachmentsLayout Visibility
            this.WhenAnyValue(x => x.ViewModel.AreAttachmentsVisible)
				.WhereTrue()
				.Subscribe(hasRun => SetupAttachments());

            //HTML Content
            this.WhenAnyValue(x => x.ViewModel.IsContentVisible)
                .WhereTrue()
                .Subscribe(hasRun => SetExternalHtmlText());

            //Images
            this.WhenAnyValue(x => x.ViewModel.AreImagesVisible)
                .WhereTrue()
                .Subscribe(hasRun => SetupImages());

            //Feedback rating
            this.WhenAnyValue(x => x.ViewModel.UserRating)
                .Skip(1)
                .Subscribe(userRating =>
                {
                    // true highlights Like and false highlights Dislike; each branch also resets
                    // the other circle, so at most one is shown as selected.
                    if (userRating.Value)
                    {
                        //Like
                        LikeButtonBackground.SetBackgroundResource(Resource.Drawable.circular_background_selected);
                        DislikeButtonBackground.SetBackgroundResource(Resource.Drawable.circular_background);
                    }
                    else
                    {
                        //Dislike
                        DislikeButtonBackground.SetBackgroundResource(Resource.Drawable.circular_background_selected);
                        LikeButtonBackground.SetBackgroundResource(Resource.Drawable.circular_background);
                    }
                });
            // One-way binding, so the header follows the view model but never writes back to it.
            this.OneWayBind(ViewModel, x => x.Header, x => x.FAQHeaderTextView.Text);
            // The pager's visibility tracks the images flag, while its contents are filled by the
            // WhenAnyValue subscription above.
            this.OneWayBind(ViewModel, x => x.AreImagesVisible, x => x.FAQImageViewPager.Visibility, v => v.ToVisibility());
            this.OneWayBind(ViewModel, x => x.AreAttachmentsVisible, x => x.AttachmentsLabel.Visibility, v => v.ToVisibility());
            // Binding a command to a button wires its click and also follows the command's
            // CanExecute.
            this.BindCommand(ViewModel, v => v.LikeCommand, v => v.LikeButton);
            this.BindCommand(ViewModel, v => v.DislikeCommand, v => v.DislikeButton);
            this.BindCommand(ViewModel, v => v.SubmitFeedbackCommand, v => v.SubmitFeedback);
            this.BindCommand(ViewModel, v => v.NavigateToLogEnquiryCommand, v => v.SubmitAnEnquiryButton);
            // The whole Like/Dislike row is hidden when rating is not allowed.
            this.OneWayBind(ViewModel, v => v.AllowRating, v => v.FeedbackButtonLayout.Visibility, v => v.ToVisibility());
            this.OneWayBind(ViewModel, v => v.FeedBackVisible, v => v.FeedBackResponseLayout.Visibility, v => v.ToVisibility());
            // Submit shows once Like or Dislike is pressed, with or without the comment box, until the rating is sent.
            this.WhenAnyValue(x => x.ViewModel.UserRating, x => x.ViewModel.AllowRating, (rating, allowed) => rating.HasValue && allowed)
                .Subscribe(shown => SubmitFeedback.Visibility = shown.ToVisibility());
            this.OneWayBind(ViewModel, v => v.ThankyouTextVisible, v => v.ThankyouFeedbackTextView.Visibility, v => v.ToVisibility());
        
            // Two-way binding: typing updates FeedbackComment, and a change in the view model
            // rewrites the box.
            this.Bind(ViewModel, v => v.FeedbackComment, v => v.CommentEditText.Text);
        }

        /// <summary>
        /// Static labels are filled from localized resources in code, not from the layout.
        /// </summary>
        void SetValues()
		{
			MoreQuestionsTextView.Text = AppResources.HaveMoreQuestions;
            HelpQueryTextView.Text = AppResources.DidThisHelp;
            ThankyouFeedbackTextView.Text = AppResources.ThanksForFeedback;
            AttachmentsLabel.Text = AppResources.Attachments;
            SubmitAnEnquiryButton.Text = AppResources.SubmitAnEnquiry;
            CommentEditText.Hint = AppResources.EnterFeedback;
		}

		/// <summary>
		/// Runs in OnCreate and again whenever the images flag turns true, so images that
		/// arrive after loading are shown.
		/// </summary>
		void SetupImages()
		{
			// A fresh adapter is set each time, so the pager never keeps URLs from an earlier
			// call.
			_imagesAdapter = new FeedImagesPagerAdapter();
			FAQImageViewPager.Adapter = _imagesAdapter;
			//if there are any images in the list
			if (ViewModel.Images?.Count > 0)
			{
				// Only the URL of each image entry is passed to the adapter.
				_imagesAdapter.ImageUrLs = ViewModel.Images.Select(a => a.Url).ToList();
				_imagesAdapter.NotifyDataSetChanged();
			}

			// Update the counter text view
			FAQImageViewPager.SetNumberOfPhotos(_imagesAdapter.Count);
		}

		/// <summary>
		/// Rows are cleared first, so another run after a reload does not duplicate them; with no
		/// attachments the list stays empty and its visibility is left unchanged.
		/// </summary>
		void SetupAttachments()
        {
            FilesLinearLayout.RemoveAllViews();
            if (ViewModel.Attachments?.Count > 0)
            {
                foreach (var attachment in ViewModel.Attachments)
                {
                    // attachToRoot is false, so the row is added to FilesLinearLayout explicitly
                    // below.
                    var view = LayoutInflater.Inflate(Resource.Layout.support_request_attachment_layout, FilesLinearLayout, false);
                    var fileName = view?.FindViewById<TextView>(Resource.Id.fileName);
                    var fileNameDownload = view?.FindViewById<ImageView>(Resource.Id.fileDownload);
                    var attachmentLayout = view?.FindViewById<LinearLayout>(Resource.Id.attachmentLayout);

                    fileNameDownload.ContentDescription = AppResources.Download;
                    fileName.Text = attachment.FileName;
                    // Each row's handler captures its own attachment, because a C# foreach
                    // variable is fresh on every iteration.
                    attachmentLayout.Click += async (sender, e) =>
                    {
                        // The download is identified by the attachment id as a string together
                        // with its file name and the FAQ view state.
                        await _fileDownloadManager.DownloadSupportAttachmentAsync(attachment.Id.ToString(), attachment.FileName, SupportViewState.FAQS);
                    };
                    FilesLinearLayout.AddView(view);
                    // The list becomes visible only once at least one row has been added.
                    FilesLinearLayout.SetVisibility(true);
                }
            }
        }
        /// <summary>
        /// Does nothing while Content is null, so an entry without a body leaves the WebView empty.
        /// </summary>
        void SetExternalHtmlText()
        {
            if (ViewModel.Content != null)
            {
                // The background is cleared before loading so the page sits over the activity's
                // own background.
                ContentWebView.SetWebViewClearBackground();
                ContentWebView.SetWebViewClient(new WebViewClientHelper(true));
                // Trigger loading html
                ContentWebView.LoadDataWithBaseURL(null, ViewModel.Content, "text/html", "utf-8", null);
            }
        }
    }
}
