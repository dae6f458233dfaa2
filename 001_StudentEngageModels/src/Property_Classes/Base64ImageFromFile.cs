namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// A picture or file the user picked, read into memory to send: ImageFile is its Base64
    /// content, ImagePath where it was read from, FileName its name, and
    /// InstantMessageAttachmentType whether it is an image or a file.
    /// </summary>
    public class Base64ImageFromFile
    {
        public string ImageFile { get; set; }
        public string ImagePath { get; set; }
        public string FileName { get; set; }
        public AttachmentType InstantMessageAttachmentType { get; set; }
    }
}
