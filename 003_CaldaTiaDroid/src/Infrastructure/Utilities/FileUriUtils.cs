using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    public static class FileUriUtils
    {
        /// <summary>
        /// A file path for a picked file: its own path for a file URI; otherwise a copy of its
        /// content in the app's upload folder. Null when the content cannot be read.
        /// </summary>
        public static async Task<string> GetActualPathForFileAsync(Context context, Android.Net.Uri uri)
        {
            if (uri == null)
                return null;

            if (uri.Scheme == "file")
                return uri.LocalPath;

            try
            {
                var folder = new Java.IO.File(context.GetExternalFilesDir(Android.OS.Environment.DirectoryDocuments), ImageUtils.ImageUploadStorageSubfolder);
                folder.Mkdirs();
                var name = string.IsNullOrEmpty(uri.LastPathSegment) ? System.Guid.NewGuid().ToString() : uri.LastPathSegment;
                var target = new Java.IO.File(folder, name);

                using (var input = context.ContentResolver.OpenInputStream(uri))
                using (var output = System.IO.File.Create(target.AbsolutePath))
                {
                    await input.CopyToAsync(output);
                }
                return target.AbsolutePath;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
