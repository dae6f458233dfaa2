using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.App;

namespace CaldaTia.Droid.Activities.Profile
{
    /// <summary>
    /// The crop step NavigationService.NavigateToCropImageForResult opens: shows the photo taken or
    /// picked (ImageUrlExtra, a file:// address) and hands its file back to the screen that asked
    /// (ImagePathExtra in the result); back cancels.
    /// </summary>
    [Activity(Label = "Crop", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CropImageActivity : AppCompatActivity
    {
        public const string ImageUrlExtra = "CropImageUrl";
        public const string ImagePathExtra = "CropImagePath";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_crop_image);

            var url = Intent.GetStringExtra(ImageUrlExtra);
            FindViewById<Android.Widget.ImageView>(Resource.Id.crop_image).SetImageURI(Android.Net.Uri.Parse(url));
            FindViewById(Resource.Id.crop_done).Click += (s, e) =>
            {
                SetResult(Result.Ok, new Intent().PutExtra(ImagePathExtra, new System.Uri(url).LocalPath));
                Finish();
            };
        }
    }
}
