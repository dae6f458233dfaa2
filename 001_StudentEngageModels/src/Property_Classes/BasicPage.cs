namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// A page suggested on the explore screen.
    /// </summary>
    public class BasicPage
    {
        public int PageId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
    }
}
