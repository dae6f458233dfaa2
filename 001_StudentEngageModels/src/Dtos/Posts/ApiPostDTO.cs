using Newtonsoft.Json;
using StudentEngage.Models.Converters;
using System;
using System.Collections.Generic;
using ZalvoVik.Domain.MobileApp.Posts;

/// <summary>
/// A profile or group post as the mobile API sends it (the Refit client names it in the global
/// namespace). LatestComments is read through <see cref="ApiCommentConverter"/>.
/// </summary>
public class ApiPostDTO : StudentEngage.Models.Interfaces.IApiPost
{
    public int ID { get; set; }
    public DateTime PostedOnUtc { get; set; }
    public string Content { get; set; }
    public int NumberOfLikes { get; set; }
    public bool LikedByUser { get; set; }
    public int NumberOfComments { get; set; }
    public bool Removed { get; set; }
    [JsonConverter(typeof(ApiCommentConverter))]
    public IEnumerable<StudentEngage.Models.Interfaces.IApiComment> LatestComments { get; set; }
    public IEnumerable<string> PhotoURLs { get; set; }
    public IEnumerable<AttachedFile> AttachedFiles { get; set; }
    public string AuthorProfileImageURL { get; set; }
    public string AuthorDisplayName { get; set; }
    public string AuthorTitle { get; set; }
    public int AuthorProfileId { get; set; }
    public int TimelineOwnerID { get; set; }
    public string TimelineOwnerName { get; set; }
    public bool CurrentUserIsBlocked { get; set; }
    public string BlockMessage { get; set; }
}
