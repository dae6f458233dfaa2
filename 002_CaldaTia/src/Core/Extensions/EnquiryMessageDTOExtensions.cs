/*
 * Converts a support-enquiry message into a chat line by copying its body, send time and sender
 * flag. It attaches either an inline image or a file reference.
 */
using System;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Chats;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;
using StudentEngage.Models.Dtos.Profile;

namespace CaldaTia.Core.Extensions;

public static class EnquiryMessageDTOExtensions
{
    public static ChatLineDto ToChatLineDto(this EnquiryMessageDTO enquiryMessage)
    {
        if (enquiryMessage == null)
        {
            throw new NullReferenceException(nameof(enquiryMessage));
        }

        // A null body becomes an empty string, and the sender is an empty profile rather than
        // null.
        var result = new ChatLineDto
        {
            Body = enquiryMessage.Body ?? "",
            SentOn = enquiryMessage.TimeSent,
            SentByCurrentUser = enquiryMessage.SentByCurrentUser,
            SentBy = new UserProfileSummaryDTO()
        };

        // Image data takes precedence: when both image data and a file are present, only the image
        // becomes the attachment.
        if (!string.IsNullOrWhiteSpace(enquiryMessage.ImageData))
        {
            result.Attachment = new ChatAttachmentDto
            {
                Base64Content = enquiryMessage.ImageData,
                Type = AttachmentType.Image
            };
        }
        else if (enquiryMessage.File != null)
        {
            // The file attachment carries the message id as its id and the file name, with no
            // content.
            result.Attachment = new ChatAttachmentDto
            {
                Id = enquiryMessage.MessageId.ToString(),
                Type = AttachmentType.File,
                Name = enquiryMessage.File.FileName
            };
        }

        return result;
    }
}
