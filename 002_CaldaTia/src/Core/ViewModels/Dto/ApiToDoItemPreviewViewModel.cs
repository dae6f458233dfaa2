/*
 * Wraps a to-do item preview DTO for display by copying its id, image URL, name and details once,
 * in the constructor.
 */
using ReactiveUI;
using StudentEngage.Models.Dtos.ToDoItems;

namespace CaldaTia.Core.ViewModels.Dto;

public class ApiToDoItemPreviewViewModel : ReactiveObject
{

    public int ID { get; }
    public string ImageURL { get; }

    public string Name { get; }
    public string Details { get; }

    public ApiToDoItemPreviewViewModel(ApiToDoItemPreviewDTO p)
    {
        ID = p.ID;
        ImageURL = p.ImageURL;
        Name = p.Name;
        Details = p.Details;
    }
}
