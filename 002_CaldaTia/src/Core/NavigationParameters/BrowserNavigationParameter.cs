/*
 * Navigation payload for a browser view: a URL, a title and a local file path, under a fixed key.
 */
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.NavigationParameters;

public class BrowserNavigationParameter : INavigationParameter
{
	public string Key => "BrowserNavigationParameter";
	public string Url { get; set; }
	public string Title { get; set; }
	public string LocalFilePath { get; set; }
}
