/*
 * To-do item preview: integer ID, image URL, name and details text.
 */
namespace ZalvoVik.Domain.MobileApp.ToDoItems
{
    public interface IApiToDoItemPreview
    {
        int ID { get; set; }
        string ImageURL { get; set; }
        string Name { get; set; }
        string Details { get; set; }
    }
}
