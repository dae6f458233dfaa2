using Android.App;
using Android.Content;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    public static class FilePickerUtil
    {
        /// <summary>
        /// Opens the system document picker for any openable file; the picked files come back to
        /// the activity's OnActivityResult under requestCode. Does nothing without an activity or
        /// storage permission.
        /// </summary>
        public static void SelectFile(Activity activity, int requestCode, bool multiple = false)
        {
            if (activity == null || !PermissionUtils.StoragePermissionEnabled(activity))
                return;

            var intent = new Intent(Intent.ActionOpenDocument);
            intent.AddCategory(Intent.CategoryOpenable);
            intent.SetType("*/*");
            if (multiple)
                intent.PutExtra(Intent.ExtraAllowMultiple, true);
            activity.StartActivityForResult(Intent.CreateChooser(intent, AppResources.ChooseDocument), requestCode);
        }
    }
}
