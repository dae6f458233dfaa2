// Stands in for the backend's organisation pages (part of the in-memory store): each page with its
// category, admins, followers and posts, the posts' comments and their likes.
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Dtos.Pages;
using StudentEngage.Models.Dtos.Pages.Posts;

namespace CaldaTia.Server;

public class Page
{
    public int PageId { get; set; }
    public string PageName { get; set; }
    public string ImageUrl { get; set; }
    public string Information { get; set; }
    public string OpeningHours { get; set; }
    public string Website { get; set; }
    public string WebsiteName { get; set; }
    public string Location { get; set; }
    public string Address { get; set; }
    public bool ReadOnly { get; set; }
    public bool Archived { get; set; }
    /// <summary>The page lists ask by category: the app's own page screens for Premise (what a new page is), the support hub for SportsOrganisation.</summary>
    public PageCategory Category { get; set; } = PageCategory.Premise;
    public List<int> Admins { get; set; } = new();
    public List<int> Followers { get; set; } = new();
    /// <summary>The page's posts, newest first.</summary>
    public List<FeedPostDTO> Posts { get; set; } = new();
    /// <summary>The comments on the page's posts (each names its post), newest first.</summary>
    public List<UserPagePostCommentDTO> Comments { get; set; } = new();
    /// <summary>Who likes each post and each comment, by post or comment id.</summary>
    public Dictionary<int, List<int>> PostLikes { get; set; } = new();
    public Dictionary<int, List<int>> CommentLikes { get; set; } = new();

    public PageSummaryDTO ToSummary() => new() { Id = PageId, Name = PageName, ImageUrl = ImageUrl, IsReadOnly = ReadOnly };
}

public partial class Seed
{
    public List<Page> Pages { get; set; } = new();
}

public partial class Store
{
    public Page Page(int id) => Data.Pages.FirstOrDefault(p => p.PageId == id && !p.Archived);

    /// <summary>The live page that holds the post, and the post.</summary>
    public (Page Page, FeedPostDTO Post) PagePost(int postId) =>
        Data.Pages.Where(p => !p.Archived).SelectMany(p => p.Posts.Where(x => x.FeedPostId == postId && !x.Removed).Select(x => (p, x))).FirstOrDefault();

    /// <summary>The live page that holds the comment, and the comment.</summary>
    public (Page Page, UserPagePostCommentDTO Comment) PageComment(int commentId) =>
        Data.Pages.Where(p => !p.Archived).SelectMany(p => p.Comments.Where(c => c.CommentId == commentId).Select(c => (p, c))).FirstOrDefault();
}
