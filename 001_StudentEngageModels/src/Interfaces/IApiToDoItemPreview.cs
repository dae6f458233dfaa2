/*
 * Minimal to-do preview: identifier, image URL, name and details text.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IApiToDoItemPreview
    {
        int ID { get; set; }
        string ImageURL { get; set; }
        string Name { get; set; }
        string Details { get; set; }
    }
}
