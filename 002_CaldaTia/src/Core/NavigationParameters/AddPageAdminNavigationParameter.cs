/*
 * Navigation payload holding a set of admin IDs under a fixed key string.
 */
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.NavigationParameters;

public class AddPageAdminNavigationParameter : INavigationParameter
{
	public string Key => "AddPageAdminNavigationParameter";
	public IEnumerable<int> AdminIds { get; set; }
}
