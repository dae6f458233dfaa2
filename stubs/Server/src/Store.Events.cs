// Stands in for the backend's events, things to do and benefits tables (part of the in-memory store).
using StudentEngage.Models.Dtos.Benefits;
using StudentEngage.Models.Dtos.Events;
using StudentEngage.Models.Dtos.ToDoItems;

namespace CaldaTia.Server;

/// <summary>An event with the profile ids of those attending; NumberOfAttendees and UserIsAttending are worked out per reader.</summary>
public class Event : ApiEventDTO
{
    public List<int> Attendees { get; set; } = new();
}

public partial class Seed
{
    public List<Event> Events { get; set; } = new();
    public List<ApiToDoItemDTO> ThingsToDo { get; set; } = new();
    public List<ApiBenefitDTO> Benefits { get; set; } = new();
}
