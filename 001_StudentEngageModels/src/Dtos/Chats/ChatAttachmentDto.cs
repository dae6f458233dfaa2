namespace StudentEngage.Models.Dtos.Chats
{
    /// <summary>
    /// What a chat line carries besides text: an image (inline as Base64Content, or fetched by
    /// Id) or a file (Id and Name).
    /// </summary>
    public class ChatAttachmentDto
    {
        public string Id { get; set; }
        public AttachmentType Type { get; set; }
        public string Name { get; set; }
        public string Base64Content { get; set; }
    }
}
