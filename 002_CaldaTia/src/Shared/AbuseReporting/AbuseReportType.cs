namespace CaldaTia.Shared.AbuseReporting
{
    /// <summary>
    /// Type of reporting for abuse
    /// </summary>
    public enum AbuseReportType
    {
        /// <summary>
        /// Report a TORRAREL user
        /// </summary>
        User,

        /// <summary>
        /// Report someone's profile post
        /// </summary>
        ProfilePost,

        /// <summary>
        /// Report a post that was made under a group
        /// </summary>
        GroupPost,

        /// <summary>
        /// Report a page post
        /// </summary>
        UserPagePost,

        /// <summary>
        /// Report a page post's comment
        /// </summary>
        UserPagePostComment
    }
}
