using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.StudyRoutes;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// A teaching group of a course. Used by 003's course group rows, which bind Name both ways.
    /// </summary>
    public class GroupDtoViewModel : ReactiveObject
    {
        public string SmsGroupId { get; }

        [Reactive] public string Name { get; set; }

        public GroupDtoViewModel(GroupDTO g)
        {
            SmsGroupId = g.SmsGroupId;
            Name = g.Name;
        }
    }
}
