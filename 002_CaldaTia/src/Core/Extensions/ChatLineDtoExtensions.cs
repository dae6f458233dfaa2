/*
 * Turns a chat line into the instant-message DTO through the app-wide mapper. It also picks the
 * chat cell type that should display a line, based on its send status, its sender and its content
 * type.
 */
using System;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Chats;
using StudentEngage.Models.Dtos.InstantMessaging;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.Extensions;

public static class ChatLineDtoExtensions
{
    /// <summary>
    /// The app environment's mapper does all the work, so the field mapping lives in that mapper's
    /// configuration.
    /// </summary>
    public static InstantMessageDTO ToInstantMessageDTO(this ChatLineDto source)
    {
        return AppEnvironment.Current.Mapper.Map<ChatLineDto, InstantMessageDTO>(source);
    }

    public static ChatCellType GetCellType(this ChatLineDto chatLine)
    {
        if (chatLine == null)
        {
            throw new NullReferenceException(nameof(chatLine));
        }

        // This check runs before the sender is looked at, so a line still being sent gets a
        // Sending cell whoever sent it.
        if (chatLine.Status.Equals(MessageStatus.Sending))
        {
            switch (chatLine.ContentType)
            {
                case ChatContentType.Image:
                    return ChatCellType.SendingImage;
                case ChatContentType.Text:
                    return ChatCellType.SendingText;
                case ChatContentType.File:
                    return ChatCellType.SendingFile;
            }
        }

        // Status.Sent
        if (chatLine.Status.Equals(MessageStatus.Sent) && chatLine.SentByCurrentUser)
        {
            switch (chatLine.ContentType)
            {
                case ChatContentType.File:
                    return ChatCellType.SentFile;
                case ChatContentType.Image:
                    return ChatCellType.SentImage;
                case ChatContentType.Text:
                    return ChatCellType.SentText;
            }
        }

        // Received
        if (!chatLine.SentByCurrentUser)
        {
            // A line from another user that was not Sending arrives here with any status and gets
            // a Received cell, for example ReceivedText for text.
            switch (chatLine.ContentType)
            {
                case ChatContentType.File:
                    return ChatCellType.ReceivedFile;
                case ChatContentType.Image:
                    return ChatCellType.ReceivedImage;
                case ChatContentType.Text:
                    return ChatCellType.ReceivedText;
            }
        }

        // Reached for a content type other than File, Image or Text, or for the current user's own
        // line whose status is neither Sending nor Sent.
        throw new ArgumentOutOfRangeException(nameof(chatLine));
    }
}
