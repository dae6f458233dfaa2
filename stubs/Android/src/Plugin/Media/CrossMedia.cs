// Stand-in for Plugin.Media (the Xam.Plugin.Media package): CrossMedia.Current, IMedia,
// StoreCameraMediaOptions, PickMediaOptions and MediaFile. Taking and picking a photo open the phone's
// picker (Android.Host.Pickers), which the Device answers with a file of this machine: the camera
// stores a copy of it where the photo would have been saved, the gallery hands it over as it is; a
// cancelled picker gives null.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public class StoreCameraMediaOptions
    {
        /// <summary>Sub-folder of the app's pictures folder the photo is stored in.</summary>
        public string Directory { get; set; }

        /// <summary>File name of the photo.</summary>
        public string Name { get; set; }

        /// <summary>Also put a copy in the phone's gallery.</summary>
        public bool SaveToAlbum { get; set; }
    }

    public class PickMediaOptions
    {
    }

    public class MediaFile
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        /// <summary>Full path of the picture file on the phone.</summary>
        public string Path { get; }
    }

    public interface IMedia
    {
        Task<bool> Initialize();

        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);

        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new MediaImplementation();
    }

    public class MediaImplementation : IMedia
    {
        /// <summary>Root of the stand-in phone's storage for pictures.</summary>
        public static string PicturesRoot { get; set; } =
            System.IO.Path.Combine(System.IO.Path.GetTempPath(), "CaldaTia-Device", "Pictures");

        /// <summary>The phone's gallery: pictures the user can pick from.</summary>
        public static string GalleryDirectory => System.IO.Path.Combine(PicturesRoot, "Gallery");

        private bool _initialized;

        public Task<bool> Initialize()
        {
            Directory.CreateDirectory(GalleryDirectory);
            _initialized = true;
            return Task.FromResult(true);
        }

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            if (!_initialized)
                throw new InvalidOperationException("Call Initialize before taking a photo.");

            options ??= new StoreCameraMediaOptions();
            var taken = new TaskCompletionSource<MediaFile>();
            Android.Host.Pickers.Show("camera", picked =>
            {
                if (picked == null)
                {
                    taken.SetResult(null);
                    return;
                }
                var directory = System.IO.Path.Combine(PicturesRoot, options.Directory ?? string.Empty);
                Directory.CreateDirectory(directory);
                var name = string.IsNullOrWhiteSpace(options.Name) ? $"IMG_{DateTime.Now:yyyyMMdd_HHmmss}.jpg" : System.IO.Path.GetFileName(options.Name);
                var path = System.IO.Path.Combine(directory, name);
                File.Copy(picked, path, true);
                if (options.SaveToAlbum)
                {
                    Directory.CreateDirectory(GalleryDirectory);
                    File.Copy(path, System.IO.Path.Combine(GalleryDirectory, name), true);
                }
                taken.SetResult(new MediaFile(path));
            });
            return taken.Task;
        }

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null)
        {
            if (!_initialized)
                throw new InvalidOperationException("Call Initialize before picking a photo.");

            var picked = new TaskCompletionSource<MediaFile>();
            Android.Host.Pickers.Show("gallery image/*", path => picked.SetResult(path == null ? null : new MediaFile(path)));
            return picked.Task;
        }
    }
}
