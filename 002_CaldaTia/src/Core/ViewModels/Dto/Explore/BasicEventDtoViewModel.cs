/*
 * Holds a read-only display copy of one basic event, built once in the constructor from the
 * model's id, title, description and date.
 */
using Newtonsoft.Json;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.ViewModels.Base;

namespace CaldaTia.Core.ViewModels.Dto.Explore
{
    public class BasicEventDtoViewModel : MappedViewModel<BasicEventDtoViewModel, BasicEvent>
    {
        public int EventId { get; }

        public string Title { get; }

        public string Description { get; }

        public string Day { get; }

        public string Month { get; }

        public BasicEventDtoViewModel(BasicEvent e)
        {
            EventId = e.EventId;
            Title = e.Title;
            Description = e.Description;
            // Day is the day of the month without padding, e.g. 7. Month is the abbreviated month
            // name in the current culture, e.g. Mar.
            Day = e.DateOfEvent.Day.ToString();
            Month = e.DateOfEvent.ToString("MMM");
        }
    }
}
