/*
 * Settable ID, image URL, name and details for a to-do item preview.
 */
namespace ZalvoVik.Domain.MobileApp.ToDoItems
{
    public class ApiToDoItemPreview : IApiToDoItemPreview
    {
        public int ID { get; set; }
        public string ImageURL { get; set; }
        public string Name { get; set; }
        public string Details { get; set; }
    }
}
