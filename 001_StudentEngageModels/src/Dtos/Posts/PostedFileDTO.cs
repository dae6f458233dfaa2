using System;

namespace StudentEngage.Models.Dtos.Posts
{
    /// <summary>
    /// A file or image posted in a group: where to get it, its name, who posted it and when.
    /// </summary>
    public class PostedFileDTO
    {
        public string Url { get; set; }
        public string FileName { get; set; }
        public string PostedBy { get; set; }
        public DateTime PostedOn { get; set; }
    }
}
