/*
 * Identifies a post by its integer ID together with its PostType.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IPostIdentification
    {
        int Id { get; }
        PostType Type { get; }
    }
}
