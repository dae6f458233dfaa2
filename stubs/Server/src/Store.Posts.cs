// Stands in for the backend's post tables: who liked each feed post, its comments, the attachments
// uploaded for posts, and the abuse reports sent. The profile and group posts themselves are Seed.Feed.
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Dtos.Posts;
using StudentEngage.Models.Property_Classes;

namespace CaldaTia.Server;

/// <summary>The likes and comments of one feed post.</summary>
public class PostActivity
{
    public int FeedPostId { get; set; }
    public List<int> LikedBy { get; set; } = new();
    public List<ApiCommentDTO> Comments { get; set; } = new();
}

/// <summary>An abuse report as the app sends it.</summary>
public record AbuseReport(int ReporterId, int ProfileId, string PostType, int PostId, string Message);

public partial class Seed
{
    public List<PostActivity> PostActivity { get; set; } = new();
}

public partial class Store
{
    /// <summary>Files uploaded to temp (Attachments/UploadToTemp), by their temp location.</summary>
    public Dictionary<string, byte[]> Uploads { get; } = new();
    public List<AbuseReport> Reports { get; } = new();

    public FeedPostDTO Post(int id) => Data.Feed.FirstOrDefault(p => p.FeedPostId == id && !p.Removed);

    public PostActivity Activity(int postId)
    {
        var activity = Data.PostActivity.FirstOrDefault(a => a.FeedPostId == postId);
        if (activity == null) Data.PostActivity.Add(activity = new PostActivity { FeedPostId = postId });
        return activity;
    }

    /// <summary>The post's counts and the user's like, as the user sees them, and a group post's group name.</summary>
    public FeedPostDTO ForUser(FeedPostDTO post, User user)
    {
        var activity = Activity(post.FeedPostId);
        post.Likes = activity.LikedBy.Count;
        post.LikedByUser = activity.LikedBy.Contains(user.ProfileId);
        post.Comments = activity.Comments.Count;
        if (post.PostType == PostType.Group && Data.Groups.FirstOrDefault(g => g.ID == post.FeedId) is { } group) post.TimelineOwnerText = group.GroupName;
        return post;
    }

    /// <summary>A new post by the user on a profile (PostType.Profile) or group timeline.</summary>
    public FeedPostDTO AddPost(User user, PostType type, int timelineId, string timelineName, string body,
        List<AttachedImage> images, List<AttachedFile> files)
    {
        var post = new FeedPostDTO
        {
            FeedPostId = Data.Feed.Select(p => p.FeedPostId).DefaultIfEmpty(600).Max() + 1,
            FeedId = timelineId,
            PostType = type,
            Poster = new BasicProfile { ProfileId = user.ProfileId, DisplayName = user.DisplayName, ImageURL = user.ImageUrl },
            DisplayPoster = new DisplayPosterDTO { Id = user.ProfileId, Type = PosterType.Profile, DisplayName = user.DisplayName, ImageUrl = user.ImageUrl },
            Content = new PostContentDTO { Body = body, AttachedImages = images, AttachedFiles = files },
            Timestamp = DateTime.UtcNow,
            TimelineOwnerText = timelineName,
        };
        Data.Feed.Add(post);
        return post;
    }
}
