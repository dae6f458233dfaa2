using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Threading.Tasks;
using CaldaTia.Core.Localisation;
using CaldaTia.Core.Environment;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.Services.PhotoServices
{
    /// <summary>
    /// Provides access to the device camera and photo gallery.
    /// </summary>
    public class PhotoService : IPhotoService
    {
        /// <summary>
        /// These hold the statuses from the most recent check and are overwritten on every call;
        /// nothing else reads them.
        /// </summary>
        private PermissionStatus _cameraStatus;
        private PermissionStatus _storageStatus;
        private PermissionStatus _photosStatus;

        /// <summary>
        /// Takes a photo with the camera.
        /// </summary>
        /// <returns>A <see cref="Task"/>.</returns>
        public async Task<string> TakePhoto()
        {
            // Must run before any capture or pick call.
            await CrossMedia.Current.Initialize();

            if (!await ArePermissionsGranted())
            {
                return null;
            }

            // A fresh GUID in the name stops each shot from overwriting an earlier one, and the
            // photo is also saved to the device album.
            var photo = await CrossMedia.Current.TakePhotoAsync(
                new StoreCameraMediaOptions
                {
                    Directory = Lang.Get(Strings.ImagesDirectory),
                    Name = $"{Lang.Get(Strings.PhotoPrefix)}_{Guid.NewGuid()}.jpg",
                    SaveToAlbum = true
                });

            // A null result means the user cancelled the capture.
            return photo != null ? $"file://{photo.Path}" : null;
        }

        /// <summary>
        /// Chooses a photo from the photo gallery.
        /// </summary>
        /// <returns>A <see cref="Task"/>.</returns>
        public async Task<string> ChooseExistingPhoto()
        {
            await CrossMedia.Current.Initialize(); 

            if (!await ArePermissionsGranted())
            {
                return null;
            }

            var media = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions());
            return media != null ? $"file://{media.Path}" : null;
        }

        private async Task<bool> ArePermissionsGranted()
        {
            var permissions = CrossPermissions.Current;

            _cameraStatus = await permissions.CheckPermissionStatusAsync(Permission.Camera);
            _storageStatus = await permissions.CheckPermissionStatusAsync(Permission.Storage);
            _photosStatus = await permissions.CheckPermissionStatusAsync(Permission.Photos);

            // These start as true, so a permission that was already granted passes without a
            // request.
            bool cameraPermissionGranted = true;
            bool photosPermissionGranted = true;

            // If we don't have camera permissions, request them and check if they're granted
            if (_cameraStatus != PermissionStatus.Granted)
            {
                var results = await permissions.RequestPermissionsAsync(Permission.Camera);

                _cameraStatus = results[Permission.Camera];
                cameraPermissionGranted = _cameraStatus == PermissionStatus.Granted;
            }

            // If we don't have photos (or external storage) permissions, request them and check if they're granted
            if (_storageStatus != PermissionStatus.Granted && _photosStatus != PermissionStatus.Granted)
            {
                var results = await permissions.RequestPermissionsAsync(Permission.Storage, Permission.Photos);

                _storageStatus = results[Permission.Storage];
                _photosStatus = results[Permission.Photos];

                if (_storageStatus != PermissionStatus.Granted || _photosStatus != PermissionStatus.Granted)
                {
                    photosPermissionGranted = false;
                }
            }

            // Both groups must pass; for example, a denied camera makes the gallery picker return
            // null too.
            return cameraPermissionGranted && photosPermissionGranted;
        }
    }
}
