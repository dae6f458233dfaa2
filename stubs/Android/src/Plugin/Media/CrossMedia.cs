// Stand-in for Plugin.Media (the Xam.Plugin.Media package): CrossMedia.Current, IMedia,
// StoreCameraMediaOptions, PickMediaOptions and MediaFile. The stand-in phone has no camera: taking a
// photo stores a blank placeholder JPEG (1x1 white, like the app's placeholder art) where the camera
// would have saved it, and picking a photo returns the newest picture in the phone's gallery folder
// (MediaImplementation.GalleryDirectory), or null (the user cancelled) when the gallery is empty.
using System;
using System.IO;
using System.Linq;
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
        // A 1x1 white baseline JPEG.
        private static readonly byte[] BlankJpeg = Convert.FromBase64String(
            "/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDABALDA4MChAODQ4SERATGCgaGBYWGDEjJR0oOjM9PDkzODdASFxOQERXRTc4UG1RV19iZ2hnPk1xeXBkeFxlZ2P/wAALCAABAAEBAREA/8QAFAABAAAAAAAAAAAAAAAAAAAAB//EABQQAQAAAAAAAAAAAAAAAAAAAAD/2gAIAQEAAD8AQH//2Q==");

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
            var directory = System.IO.Path.Combine(PicturesRoot, options.Directory ?? string.Empty);
            Directory.CreateDirectory(directory);
            var name = string.IsNullOrWhiteSpace(options.Name) ? $"IMG_{DateTime.Now:yyyyMMdd_HHmmss}.jpg" : System.IO.Path.GetFileName(options.Name);
            var path = System.IO.Path.Combine(directory, name);
            File.WriteAllBytes(path, BlankJpeg);

            if (options.SaveToAlbum)
            {
                Directory.CreateDirectory(GalleryDirectory);
                File.Copy(path, System.IO.Path.Combine(GalleryDirectory, name), true);
            }

            return Task.FromResult(new MediaFile(path));
        }

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null)
        {
            if (!_initialized)
                throw new InvalidOperationException("Call Initialize before picking a photo.");

            var newest = Directory.Exists(GalleryDirectory)
                ? new DirectoryInfo(GalleryDirectory).GetFiles()
                    .Where(f => new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" }.Contains(f.Extension.ToLowerInvariant()))
                    .OrderByDescending(f => f.LastWriteTimeUtc)
                    .FirstOrDefault()
                : null;

            return Task.FromResult(newest == null ? null : new MediaFile(newest.FullName));
        }
    }
}
