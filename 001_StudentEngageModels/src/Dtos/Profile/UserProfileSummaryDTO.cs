namespace StudentEngage.Models.Dtos.Profile
{
    public class UserProfileSummaryDTO
    {
        public string ImageUrl { get; set; }

        public string DisplayName { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// Count of items on this profile that the viewer lacks permission to see.
        /// </summary>
        public int NumUnviewableItems { get; set; }

        //The profile only contains content that need permissions to view
        public bool OnlyUnviewableItems { get; set; }
    }
}
