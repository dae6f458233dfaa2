namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// A group suggested on the home, feed and explore screens.
    /// </summary>
    public class BasicGroup
    {
        public int GroupId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
    }
}
