// The web content of the server stand-in (pages, images and files the app's viewers open).
namespace CaldaTia.Server;

/// <summary>A page, image or file served at /content/NAME; an authorised one only to a signed-in user.</summary>
public class Content
{
    public string Name { get; set; }
    public string ContentType { get; set; }
    public string Body { get; set; }
    public bool Authorised { get; set; }
}

public partial class Seed
{
    public List<Content> Content { get; set; } = new();
}
