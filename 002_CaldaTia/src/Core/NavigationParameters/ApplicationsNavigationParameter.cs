/*
 * Navigation payload that pairs a numeric Id, held as a double, with the ApplicationsViewState to
 * show, under a fixed key.
 */
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.ViewModels.Applications;

namespace CaldaTia.Core.NavigationParameters;

public class ApplicationsNavigationParameter : INavigationParameter
{
	public string Key => "ApplicationsNavigationParameter";
	public double Id { get; set; }
	public ApplicationsViewState View { get; set; }
}
