using StudentEngage.Models.Interfaces;

namespace StudentEngage.Models.Dtos.ToDoItems
{
    /// <summary>
    /// A thing to do in full. Latitude and Longitude are null when the place has no known
    /// position.
    /// </summary>
    public class ApiToDoItemDTO : IApiToDoItemPreview
    {
        #region Properties
        public int ID { get; set; }
        public string ImageURL { get; set; }
        public string Name { get; set; }
        public string Details { get; set; }
        public string Address { get; set; }
        public string Location { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public string AdditionalInformation { get; set; }
        public string Telephone { get; set; }
        public string WebsiteName { get; set; }
        public string Website { get; set; }

        /// <summary>
        /// True when there is an address or a position to show on a map.
        /// </summary>
        public bool HasAddressInfo => !string.IsNullOrWhiteSpace(Address) || (Latitude.HasValue && Longitude.HasValue);
        #endregion
    }
}
