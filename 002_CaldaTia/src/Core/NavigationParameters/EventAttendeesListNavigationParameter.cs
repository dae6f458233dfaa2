/*
 * Navigation payload carrying one event ID under a fixed key string.
 */
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.NavigationParameters;

public class EventAttendeesListNavigationParameter : INavigationParameter
{
	public string Key => "EventAttendeesListNavigationParameter";
	public int EventId { get; set; }
}
