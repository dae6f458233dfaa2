/*
 * Codes for activity requests. The first seven count up from 0 to 6, while the two photo codes are
 * fixed at 10001 and 10002.
 */
namespace CaldaTia.Droid.Infrastructure
{
    public enum RequestCodes
    {
        AddGroupMembers,
        AddGroupAdmins,
        RemoveGroupMembers,
        RemoveGroupAdmins,
        AddGroupPhotoFromCamera,
        AddGroupPhotoFromGallery,
        CropProfilePhoto,
        
        AddPhotoFromCamera = 10001,
        AddPhotoFromGallery = 10002,
    }
}
