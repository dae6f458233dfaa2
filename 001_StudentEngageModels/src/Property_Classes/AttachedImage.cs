namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// The app's name for an uploaded image attachment: the ZalvoVik type itself under the
    /// namespace the app's code imports, so it can go wherever a ZalvoVik AttachedImage is
    /// expected.
    /// </summary>
    public class AttachedImage : ZalvoVik.Domain.MobileApp.Posts.AttachedImage
    {
    }
}
