/*
 * Navigation payload carrying one benefit ID under a fixed key string.
 */
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.NavigationParameters;

public class BenefitDetailsNavigationParameter : INavigationParameter
{
    public string Key => "BenefitDetailsNavigationParameter";
    public int BenefitId { get; set; }
}
