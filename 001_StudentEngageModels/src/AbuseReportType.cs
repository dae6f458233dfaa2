namespace StudentEngage.Models
{
    /// <summary>
    /// No explicit values, so the order sets the stored numbers. Only add new members at the end.
    /// </summary>
    public enum AbuseReportType
    {
        User,
        ProfilePost,
        GroupPost,
        UserPagePost,
        UserPagePostComment,
        Group,
        UserPage,
        Other,
        Shop,
        ShopPost,
        /// <summary>
        /// Names the screens use for the values above.
        /// </summary>
        Profile = User,
        Post = ProfilePost,
        PagePost = UserPagePost,
        Comment = UserPagePostComment,
        Page = UserPage
    }
}
