/*
 * Navigation payload carrying one event ID under its own fixed key.
 */
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.NavigationParameters;

public class EventDetailsNavigationParameter : INavigationParameter
{
	public string Key => "EventDetailsNavigationParameter";
	public int EventId { get; set; }
}
