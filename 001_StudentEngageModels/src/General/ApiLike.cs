namespace StudentEngage.Models.General
{
    /// <summary>
    /// A user who liked an item, under the General namespace older screens import: the
    /// <see cref="Dtos.Likes.ApiLikeDTO"/> itself.
    /// </summary>
    public class ApiLike : Dtos.Likes.ApiLikeDTO
    {
    }
}
