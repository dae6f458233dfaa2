

/*
 * Declares a view model whose only member is an empty constructor.
 */
namespace CaldaTia.Core.ViewModels.Dto;

public class ApiTaskDtoViewModel
{
    public ApiTaskDtoViewModel()
    {
    }
}
