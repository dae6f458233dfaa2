// Stands in for the backend's Edge records of a user who has none (an applicant): the Edge API
// answers such a user's StudentView info types with the seed's empty objects (Edge.EmptyStudentView:
// no exams) or else 404, and the timetable microservice with no class.
namespace CaldaTia.Server;

public partial class User
{
    /// <summary>The user has no Edge StudentView records and no timetabled class.</summary>
    public bool NoStudentView { get; set; }
}
