/*
 * Opens the system image picker over external media storage, wrapped in a chooser, and the result
 * comes back to the activity under the given request code. Nothing starts if the activity is null
 * or storage permission is not granted.
 */
using Android.App;
using Android.Content;
using Android.Provider;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    public static class ImagePickerUtil
    {
        public static void SelectFromGallery(Activity activity, int requestCode, bool multiple = false)
        {
            if (activity == null)
            {
                return;
            }
            if (!PermissionUtils.StoragePermissionEnabled(activity))
            {
                return;
            }

            Intent intent = new Intent(Intent.ActionPick, MediaStore.Images.Media.ExternalContentUri);
            intent.SetType("image/*");
            if (multiple)
            {
                // This lets the picker return several images, which GetResult reads from ClipData.
                intent.PutExtra(Intent.ExtraAllowMultiple, true);
            }
            activity.StartActivityForResult(Intent.CreateChooser(intent, AppResources.SelectPhoto), requestCode);
        }
    }
}
