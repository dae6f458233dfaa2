/*
 * Navigation payload for a connections list, identified by profile, event, pager index and
 * connection type.
 */
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.NavigationParameters;

public class ConnectionsNavigationParameter : INavigationParameter
{
	public string Key => "ConnectionsNavigationParameter";
	public int ProfileId { get; set; }
	public int EventId { get; set; }
	public int PagerIndex { get; set; }
	public ConnectionTypes ConnectionTypeKey { get; set; }

	/// <summary>
	/// Defaults to approved connections and EventId -1, so callers that never set EventId pass -1
	/// rather than 0.
	/// </summary>
	public ConnectionsNavigationParameter() : base()
	{
		ConnectionTypeKey = ConnectionTypes.Approved;
		EventId = -1;
	}
}
