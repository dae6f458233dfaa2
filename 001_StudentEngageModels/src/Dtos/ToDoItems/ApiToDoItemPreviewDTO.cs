using StudentEngage.Models.Interfaces;

namespace StudentEngage.Models.Dtos.ToDoItems
{
    /// <summary>
    /// A thing to do as listed.
    /// </summary>
    public class ApiToDoItemPreviewDTO : IApiToDoItemPreview
    {
        public int ID { get; set; }
        public string ImageURL { get; set; }
        public string Name { get; set; }
        public string Details { get; set; }
    }
}
