using ZalvoVik.Domain.MobileApp.Posts;

namespace StudentEngage.Models.Dtos.Posts
{
    /// <summary>
    /// A comment on a post as the mobile API sends it: the ZalvoVik comment (flat author fields,
    /// photos as URLs) plus the encoding step of the app's comment interface.
    /// </summary>
    public class ApiCommentDTO : ApiComment, Interfaces.IApiComment
    {
        /// <summary>
        /// URL-encodes Content in place, the form post and comment bodies travel in. Calling it
        /// twice encodes twice.
        /// </summary>
        public void EncodeContent()
        {
            Content = System.Web.HttpUtility.UrlEncode(Content);
        }
    }
}
