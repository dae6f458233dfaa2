/*
 * Navigation payload naming a chat thread and its ChatType; Key and ThreadId are virtual so
 * subclasses can replace them.
 */
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.NavigationParameters;

public class ChatThreadParameter : INavigationParameter
{
    public virtual string Key => "ChatThreadParameter";
    public virtual string ThreadId { get; set; }
    public ChatType ChatType { get; set; }
}
