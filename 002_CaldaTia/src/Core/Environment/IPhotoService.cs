using System.Threading.Tasks;

namespace CaldaTia.Core.Environment;

/// <summary>
/// The device camera and photo gallery. Each call yields a file:// address of the photo, or null when
/// the user cancels or a permission is refused.
/// </summary>
public interface IPhotoService
{
    Task<string> TakePhoto();

    Task<string> ChooseExistingPhoto();
}
