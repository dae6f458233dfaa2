namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// The app's name for the stored-file attachment of posts, comments and messages: the
    /// ZalvoVik type itself (Filename, DownloadURL) under the namespace the app's code imports, so
    /// it can go wherever a ZalvoVik AttachedFile is expected.
    /// </summary>
    public class AttachedFile : ZalvoVik.Domain.MobileApp.Posts.AttachedFile
    {
    }
}
