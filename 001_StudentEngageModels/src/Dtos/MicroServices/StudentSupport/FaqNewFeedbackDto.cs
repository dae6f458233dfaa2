namespace StudentEngage.Models.Dtos.MicroServices.StudentSupport
{
    /// <summary>
    /// A user's rating of an answer: whether it helped, and an optional comment.
    /// </summary>
    public class FaqNewFeedbackDto
    {
        public bool Positive { get; set; }
        public string Comments { get; set; }
    }
}
