/*
 * Navigation payload that passes a whole FaqDto object rather than an ID, under a fixed key.
 */
using CaldaTia.Core.Interfaces;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;

namespace CaldaTia.Core.NavigationParameters;

public class FAQDetailNavigationParameter : INavigationParameter
{
	public string Key => "FAQDetailNavigationParameter";
	public FaqDto Data { get; set; }
}
