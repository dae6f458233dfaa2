/*
 * Navigation payload for an FAQ category: a Guid Id, a name and a separate string CategoryId.
 */
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.NavigationParameters;

public class FAQQuestionsNavigationParameter : INavigationParameter
{
    public string Key => "FAQQuestionsNavigationParameter";
    public Guid Id { get; set; }
    public string Name { get; set; } = null!;
    public string CategoryId { get; set; }
}
