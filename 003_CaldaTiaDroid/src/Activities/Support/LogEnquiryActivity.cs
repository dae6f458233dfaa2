/*
 * Runs the screen where a user logs a support enquiry with a chosen category and optional file or
 * image attachments. OnCreate loads the layout and a view model built from the launching intent,
 * wires the attachment button and sets localized text. OnActivityResult handles every successful
 * result: a returned category parameter updates the view model, and picker results go through
 * ShowSelectedAttachmentsOnHorizontalScrollViewAsync. That method turns picked items into local
 * file paths, shows them in the horizontal scroll view and passes base64 images to NewChatSender.
 * Removals from the scroll view go back through RemoveAFileAttachment, which keeps
 * _attachmentPaths and ViewModel.ImageAttachments aligned by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CaldaTia.Core.Attachments;
using CaldaTia.Core.Chats.Sending;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Ioc;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Droid.Interfaces;
using CaldaTia.Localization.Resources;
using StudentEngage.Models.Property_Classes;

namespace CaldaTia.Droid.Activities.Support
{
    [Activity(Label = "LogEnquiry", ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class LogEnquiryActivity : AppCompatActivityBase<LogEnquiryViewModel>
    {
        /// <summary>
        /// Set only when the attachment button is clicked. While it is null, attachment results are
        /// ignored.
        /// </summary>
        private ImagePickerHelper _imagePickerHelper;

        private EditText EnquiryEditText { get; set; }
        private LinearLayout CategoryListLinearLayout { get; set; }
        private TextView CategoryListTextView { get; set; }

        private TextView SelectCategoryLabel { get; set; }
        private TextView EnterQueryLabel { get; set; }
        private TextView AttachmentsLabel { get; set; }

        /// <summary>
        /// Both button properties call FindViewById on every access rather than caching the view.
        /// </summary>
        private Button SubmitEnquiryButton => FindViewById<Button>(Resource.Id.submitEnquiryButton);
        private FrameLayout AddAttachmentsButton => FindViewById<FrameLayout>(Resource.Id.btnAddAttachments);

        /// <summary>
        /// Rebuilt from the whole of _attachmentPaths after each picked item, so it covers earlier
        /// picks too.
        /// </summary>
        private IEnumerable<Base64ImageFromFile> _imageAttachments;

        private readonly IBase64ImageFromFileProvider _chatImagesProvider;
        private readonly NewChatSender _newChatSender;

        /// <summary>
        /// Its order must match ViewModel.ImageAttachments, because removals delete the same index
        /// from both.
        /// </summary>
        private List<Attachments> _attachmentPaths = new List<Attachments>();

        private SelectedAttachmentsHorizontalScrollView SelectedAttachmentsHorizontalScrollView => FindViewById<SelectedAttachmentsHorizontalScrollView>(Resource.Id.selectedAttachmentsHorizontalScrollView);

        /// <summary>
        /// Dependencies are created here, before OnCreate, so they exist before any activity result
        /// arrives.
        /// </summary>
        public LogEnquiryActivity()
        {
            _chatImagesProvider = IocContainer.Base64ImageFromFileProvider();
            _newChatSender = new NewChatSender();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentAndWireUp(Resource.Layout.activity_logenquiry);

            ViewModel = new LogEnquiryViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));

            SetBindings();

            AddAttachmentsButton.Click += AddAttachments_Click;

            SetStaticTextAndAccessibility();

        }

        private void SetStaticTextAndAccessibility()
        {
            SubmitEnquiryButton.Text = AppResources.SubmitEnquiry;
            AttachmentsLabel.Text = AppResources.Attachments;
            SelectCategoryLabel.Text = AppResources.SelectACategory;
            EnterQueryLabel.Text = AppResources.PleaseEnterYourEnquiry;
            EnquiryEditText.Hint = AppResources.EnquiryPlaceholder;
        }

        protected override async void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // A cancelled picker or category screen, or a result before the view model exists, is
            // dropped here.
            if ((int)resultCode != (int)Result.Ok || ViewModel == null)
                return;

            if (data != null)
            {
                // Copies the label and id only when the returned intent carries a category
                // parameter.
                var navigationResult = new NavigationParameterStore(data).Get<SelectEnquiryCategoryNavigationParameter>();
                if (navigationResult != null)
                {
                    ViewModel.SelectedCategory = navigationResult.Label;
                    ViewModel.SelectedCategoryId = navigationResult.EnquiryCategoryId;
                }
            }

            // Runs for category results too. The helper check and the nonzero request code decide
            // whether anything happens there.
            await ShowSelectedAttachmentsOnHorizontalScrollViewAsync(requestCode, resultCode, data);
        }

        private void AddAttachments_Click(object sender, EventArgs e)
        {
            // Keeps the helper so a later OnActivityResult can read the picked items through it.
            _imagePickerHelper = ImagePickerHelper.ShowDialog(this, true, true);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            OnCameraMediaPermissionRequest(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// attachmentType is the activity request code, which also selects how each item becomes a
        /// file path.
        /// </summary>
        private async Task ShowSelectedAttachmentsOnHorizontalScrollViewAsync(int attachmentType, Result resultCode, Intent data)
        {
            if (_imagePickerHelper != null && PermissionUtils.StoragePermissionEnabled(this) && attachmentType != 0)
            {
                var result = _imagePickerHelper.GetResult(this, attachmentType, resultCode, data);
                if (result != null)
                {
                    // Only the view model list is cleared. _attachmentPaths keeps earlier picks
                    // and grows with each new one.
                    ViewModel.ImageAttachments.Clear();
                    foreach (var galleryImageUri in result)
                    {
                        // The AddFiles request code resolves the document's real path. Any other
                        // code saves the image into the upload folder.
                        var filepath = attachmentType == (int)ImagePickerHelper.RequestCodes.AddFiles
                            ? await FileUriUtils.GetActualPathForFileAsync(this, galleryImageUri)
                            : await ImageUtils.SaveImageUriToUploadFolder(this, galleryImageUri, 800, attachmentType);

                        _attachmentPaths?.Add(new Attachments(filepath, attachmentType));

                        // The scroll view gets the paths picked so far, the newest path, and the
                        // removal callback.
                        SelectedAttachmentsHorizontalScrollView?.SetupFileHorizontalScrollView(_attachmentPaths?.Select(p => p.FilePath).ToList(), filepath, attachmentType, RemoveAFileAttachment);

                        _imageAttachments = _chatImagesProvider.Provide(_attachmentPaths);
                    }
                }
                else
                {
                    // A null picker result leaves the view model's attachments cleared and skips
                    // the sender.
                    return;
                }

                // Runs once after the loop. An empty result passes the previous _imageAttachments
                // value, which is null before any pick.
                _newChatSender.AttachFiles(_imageAttachments, ViewModel);
            }
        }

        private void RemoveAFileAttachment(int index)
        {
            // The index comes from the scroll view. Removing it from both lists keeps the two
            // collections paired.
            _attachmentPaths?.RemoveAt(index);
            ViewModel?.ImageAttachments?.RemoveAt(index);
        }
    }
}
