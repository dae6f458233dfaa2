namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// A thing to do shown on the explore screen.
    /// </summary>
    public class BasicThingToDo
    {
        public int ThingToDoId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
    }
}
