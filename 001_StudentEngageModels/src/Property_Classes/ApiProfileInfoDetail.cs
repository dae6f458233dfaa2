namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// One labelled line of a profile's info section; Type says whether Value is plain text or a
    /// phone number.
    /// </summary>
    public class ApiProfileInfoDetail
    {
        public ProfileInfoType Type { get; set; }
        public string Label { get; set; }
        public string Value { get; set; }
    }
}
