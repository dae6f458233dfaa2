/*
 * One reaction to a post: its type, the reacting user's username and its ID.
 */
namespace StudentEngage.Models.Dtos.SummaryReports
{
    public class PostReactionDTO
    {
        #region Property Methods
        public string ReactionType { get; set; }

        public string ReactionAuthorUsername { get; set; }

        public int ReactionId { get; set; }
        #endregion
    }
}
