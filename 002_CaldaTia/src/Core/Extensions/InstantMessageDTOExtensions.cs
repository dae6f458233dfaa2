/*
 * Maps an instant message to a chat line through the app mapper, then works out whether the
 * current user sent it.
 */
using System;
using StudentEngage.Models.Dtos.Chats;
using StudentEngage.Models.Dtos.InstantMessaging;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.Extensions;

public static class InstantMessageDTOExtensions
{
    public static ChatLineDto ToChatLineDto(this InstantMessageDTO instantMessage)
    {
        if (instantMessage == null)
        {
            throw new NullReferenceException(nameof(instantMessage));
        }

        var chatLine = AppEnvironment.Current.Mapper.Map<InstantMessageDTO, ChatLineDto>(instantMessage);
        // A Sending message counts as the user's own without SentBy being read; otherwise the
        // sender's id is compared with the owner user id.
        chatLine.SentByCurrentUser =
            instantMessage.Status == StudentEngage.Models.MessageStatus.Sending ||
            (instantMessage.SentBy.Id == AppEnvironment.Current.OwnerUserId);
        return chatLine;
    }
}
