namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// A tile on the home or support screen that opens a feature. Type says how: URL (Value,
    /// inside the app), External (outside the app) or Internal (an app page). When Value is empty
    /// the address is worked out from ResourceType and Parameters.
    /// </summary>
    public class FeatureLink
    {
        public string IconId { get; set; }
        public string Title { get; set; }
        public LinkType Type { get; set; }
        public string Value { get; set; }
        public string Parameters { get; set; }
        public string ResourceType { get; set; }
    }
}
