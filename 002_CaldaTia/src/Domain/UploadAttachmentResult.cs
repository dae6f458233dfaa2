/*
 * Upload result with public mutable fields; a default instance has success false and tempLocation
 * null.
 */
namespace CaldaTia.Domain;

public struct UploadAttachmentResult
{
    public bool success;
    public string tempLocation;
}
