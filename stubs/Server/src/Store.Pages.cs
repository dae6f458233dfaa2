// Stands in for the backend's organisation pages (part of the in-memory store): each page with its
// admins, followers and posts.
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Dtos.Pages;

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
    public List<int> Admins { get; set; } = new();
    public List<int> Followers { get; set; } = new();
    /// <summary>The page's posts, newest first.</summary>
    public List<FeedPostDTO> Posts { get; set; } = new();

    public PageSummaryDTO ToSummary() => new() { Id = PageId, Name = PageName, ImageUrl = ImageUrl, IsReadOnly = ReadOnly };
}

public partial class Seed
{
    public List<Page> Pages { get; set; } = new();
}

public partial class Store
{
    public Page Page(int id) => Data.Pages.FirstOrDefault(p => p.PageId == id && !p.Archived);
}
