/*
 * Holds a YouTube embed ID and Open Graph title, description, image URL and page URL.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IParsableObject
    {
        string YouTubeEmbedId { get; set; }
        string OGTitle { get; set; }
        string OGDescription { get; set; }
        string OGImageUrl { get; set; }
        string OGUrl { get; set; }
    }
}
