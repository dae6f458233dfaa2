/*
 * Reuses ChatThreadParameter unchanged, so it keeps the same Key value.
 */
namespace CaldaTia.Core.NavigationParameters;

public class ChatThreadParticipantsParameter : ChatThreadParameter
{
}
