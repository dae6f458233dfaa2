namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// One entry of a course search feed's "_links": a relation name and the address it points
    /// to. Lower-case names match the feed's JSON keys.
    /// </summary>
    public class CourseLink
    {
        public string rel { get; set; }
        public string href { get; set; }
    }
}
