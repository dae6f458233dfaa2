namespace StudentEngage.Models.Dtos.InstantMessaging
{
    /// <summary>
    /// The image or file sent with an instant message.
    /// </summary>
    public class InstantMessageAttachmentDTO
    {
        public string Id { get; set; }
        public AttachmentType Type { get; set; }
        public string Name { get; set; }
        public string Base64Content { get; set; }
    }
}
