/*
 * Copies a page-post comment attachment's URL and name into a new page-post attachment; a null
 * input throws NullReferenceException instead of returning null.
 */
using System;
using StudentEngage.Models.Dtos.Pages.Posts;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.Extensions;

public static class PagePostAttachmentDTOExtensions
{
    public static PagePostAttachmentDTO ToAttachmentDto(this PagePostCommentAttachmentDTO attachmentDto)
    {
        if (attachmentDto == null)
        {
            throw new NullReferenceException(nameof(attachmentDto));
        }

        return new PagePostAttachmentDTO
        {
            Url = attachmentDto.Url,
            Name = attachmentDto.Name
        };
    }
}
