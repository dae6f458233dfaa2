/*
 * Gets an image path from the camera or the gallery through the app's photo service and, when a
 * path comes back, opens the crop screen for it. The caller's busy flag is raised for the whole
 * operation. It is lowered in a finally block, so it clears even if the photo call throws.
 */
namespace CaldaTia.Core.Services
{
    using System.Threading.Tasks;

    using CaldaTia.Core.Environment;
    using CaldaTia.Core.Interfaces;
    using CaldaTia.Core.ViewModels.Base;

    /// <summary>
    /// Takes a photo with a specific name and saves it locally.
    /// </summary>
    public class PhotoProviderService
    {
        public enum Mode
        {
            Camera,
            Gallery
        }

        private readonly IHasIsBusy _busyHandler;

        private static IPhotoService PhotoService
        {
            get
            {
                return AppEnvironment.Current.PhotoService;
            }
        }

        private static INavigationService NavigationService
        {
            get
            {
                return AppEnvironment.Current.NavigationService;
            }
        }

        public PhotoProviderService(IHasIsBusy busyHandler)
        {
            _busyHandler = busyHandler;
        }

        public async Task GetPhoto(Mode mode)
        {
            _busyHandler.IsBusy = true;
            try
            {
                string imageUrl;

                // Any mode other than Camera, which here means Gallery, picks an existing photo.
                if (mode == Mode.Camera)
                    imageUrl = await PhotoService.TakePhoto();
                else
                    imageUrl = await PhotoService.ChooseExistingPhoto();

                TryNavigateToCrop(imageUrl);
            }
            finally
            {
                // Keeps the busy flag on for one more second after the photo step ends, including
                // after an exception.
                await Task.Delay(1000); // attempt to fix cpu hitting 90%
                _busyHandler.IsBusy = false;
            }
        }

        /// <summary>
        /// A null path skips navigation, and GetPhoto still clears the busy flag afterwards.
        /// </summary>
        private static void TryNavigateToCrop(string imageUrl)
        {
            if (imageUrl != null)
            {
                NavigationService.NavigateToCropImageForResult(imageUrl);
            }
        }
    }
}
