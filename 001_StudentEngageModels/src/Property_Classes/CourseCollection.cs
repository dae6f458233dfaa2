namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// One course found by a course search; the feed gives it as links to the course's resources.
    /// Lower-case names match the feed's JSON keys.
    /// </summary>
    public class CourseCollection
    {
        public CourseLink[] _links { get; set; }
    }
}
