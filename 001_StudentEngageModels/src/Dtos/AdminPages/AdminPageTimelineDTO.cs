/*
 * Pairs a page with a batch of its posts; both start null.
 */
namespace StudentEngage.Models.Dtos.AdminPages
{
    public class AdminPageTimelineDTO
    {
        public AdminPageDTO Page { get; set; }
        public AdminPagePostCollectionDTO PostCollection { get; set; }
    }
}
