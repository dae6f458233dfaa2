using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.Attachments;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Posts
{
    /// <summary>
    /// A new post: its text, and photos (camera or gallery) and files chosen through the image
    /// picker dialog; the chosen attachments are uploaded when the post is sent.
    /// </summary>
    [Activity(Label = "NewPost", ScreenOrientation = ScreenOrientation.Portrait)]
    public class NewPostActivity : AppCompatActivityBase<NewPostViewModel>
    {
        private readonly List<Attachments> _attachments = new List<Attachments>();
        /// <summary>
        /// Set by the attach click and needed by OnActivityResult to read the picker's result;
        /// results that arrive while it is null are ignored.
        /// </summary>
        private ImagePickerHelper _imagePickerHelper;

        private EditText NewPostText => FindViewById<EditText>(Resource.Id.new_post_text);
        private TextView NewPostAttachments => FindViewById<TextView>(Resource.Id.new_post_attachments);
        private Button NewPostAttach => FindViewById<Button>(Resource.Id.new_post_attach);
        private Button NewPostSend => FindViewById<Button>(Resource.Id.new_post_send);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_new_post);

            ViewModel = new NewPostViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));

            NewPostAttach.Text = AppResources.Attachments;
            NewPostSend.Text = AppResources.PostTitle;
            this.Bind(ViewModel, vm => vm.Text, v => v.NewPostText.Text);
            // Each click replaces the helper, so results are read through the dialog opened last.
            NewPostAttach.Click += (s, e) => _imagePickerHelper = ImagePickerHelper.ShowDialog(this, true, true);
            NewPostSend.Click += async (s, e) => await SendAsync();
        }

        /// <summary>A chosen photo is saved to the upload folder (as the other pickers' users do); a file is used where it is.</summary>
        protected override async void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Cancelled or failed picks add nothing.
            if (_imagePickerHelper == null || resultCode != Result.Ok)
                return;

            foreach (var uri in _imagePickerHelper.GetResult(this, requestCode, resultCode, data))
            {
                // The request code tells files from photos. AddFiles resolves the uri to an actual
                // file path; any other code saves the image into the upload folder, passing 800
                // and the request code.
                var path = requestCode == (int)ImagePickerHelper.RequestCodes.AddFiles
                    ? await FileUriUtils.GetActualPathForFileAsync(this, uri)
                    : await ImageUtils.SaveImageUriToUploadFolder(this, uri, 800, requestCode);
                // The request code is stored as the attachment's type, which SendAsync later
                // compares with AddFiles.
                _attachments.Add(new Attachments(path, requestCode));
            }
            // The label lists the file name of every attachment chosen so far, for example "a.jpg,
            // notes.pdf".
            NewPostAttachments.Text = string.Join(", ", _attachments.Select(a => Path.GetFileName(a.FilePath)));
        }

        private async Task SendAsync()
        {
            // Both lists are cleared first, so a repeated send does not add the same uploads
            // twice.
            ViewModel.AttachedImages.Clear();
            ViewModel.AttachedFiles.Clear();
            // Uploads run one after another, in the order the attachments were chosen.
            foreach (var attachment in _attachments)
            {
                if (attachment.AttachmentType == (int)ImagePickerHelper.RequestCodes.AddFiles)
                    ViewModel.AttachedFiles.Add(await Utils.UploadFile(attachment));
                else
                    ViewModel.AttachedImages.Add(await Utils.TryResizeAndUploadImage(attachment.FilePath));
            }
            // PostCommand runs only after every upload has finished.
            ViewModel.PostCommand.ExecuteCommand();
        }
    }
}
