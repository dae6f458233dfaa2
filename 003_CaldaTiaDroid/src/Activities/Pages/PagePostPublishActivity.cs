/*
 * Binds the body text two ways to PagePostPublishViewModel and the publish button to its
 * PublishCommand. Pictures chosen from the gallery are read from disk, base64-encoded and added
 * straight to the view model's Images. The count label is updated after each picture is added.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ReactiveUI;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.ViewModels.Pages;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Pages
{
    /// <summary>
    /// A new post on a page (AppPage.PagePostPublish): its text and pictures from the gallery, then
    /// publish; the page shows the post when this screen closes.
    /// </summary>
    [Activity(Label = "Post", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PagePostPublishActivity : AppCompatActivityBase<PagePostPublishViewModel>
    {
        public EditText PostBodyEditText { get; set; }
        public TextView PostImages { get; set; }
        public Button PostAddPhotoButton { get; set; }
        public Button PostPublishButton { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_page_post_publish);
            ViewModel = new PagePostPublishViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));

            // A two-way binding, so Body holds what was typed when PublishCommand runs.
            this.Bind(ViewModel, vm => vm.Body, v => v.PostBodyEditText.Text);
            PostAddPhotoButton.Text = AppResources.AddPhotoButton;
            PostAddPhotoButton.Click += (s, e) => _ = AddPhoto();
            PostPublishButton.Text = AppResources.PostTitle;
            this.BindCommand(ViewModel, vm => vm.PublishCommand, v => v.PostPublishButton);
        }

        private async Task AddPhoto()
        {
            var url = await Environment.PhotoService.ChooseExistingPhoto();
            // A null url means the picker closed without a choice; nothing is added.
            if (url == null)
                return;
            var path = new Uri(url).LocalPath;
            ViewModel.Images.Add(new Base64ImageFromFile { FileName = Path.GetFileName(path), ImagePath = path, ImageFile = Convert.ToBase64String(File.ReadAllBytes(path)) });
            // The count is the size of the view model's list; for example, the second picture
            // formats PostedXImages with 2.
            PostImages.Text = string.Format(AppResources.PostedXImages, ViewModel.Images.Count);
        }
    }
}
