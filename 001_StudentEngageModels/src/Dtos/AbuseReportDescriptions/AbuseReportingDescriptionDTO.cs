/*
 * Text of an abuse report and the id of its author.
 */
namespace StudentEngage.Models.Dtos.AbuseReportDescriptions
{
    public class AbuseReportingDescriptionDTO
    {
        public string Content { get; set; }
        public int AuthorId { get; set; }
    }
}
