using ReactiveUI;
using StudentEngage.Models.MobileApi;

namespace CaldaTia.Core.ViewModels.Dto.Home
{
    /// <summary>
    /// An application as the home screen lists it: its id, the name of its first course and its
    /// status.
    /// </summary>
    public class BasicApplicationDtoViewModel : ReactiveObject
    {
        public double ApplicationId { get; }

        public string Name { get; }

        public string Status { get; }

        public BasicApplicationDtoViewModel(BasicApplication a)
        {
            ApplicationId = a.ApplicationId;
            Name = a.Name;
            Status = a.Status;
        }
    }
}
