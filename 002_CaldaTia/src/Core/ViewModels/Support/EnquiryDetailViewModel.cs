/*
 * Shows one support enquiry as a chat thread backed by the student support microservice.
 * InitializeAsync parses the thread id into EnquiryId and loads the first page of messages.
 * LoadOlderChatsAsync then follows NextLink to append older pages. Sending text or an attachment
 * inserts the line at the top straight away and raises ChatThreadHasChanged(true). It then posts
 * the message, marks the line sent and raises ChatThreadHasChanged(false). Every fetch and send
 * uses EnquiryId, so InitializeAsync has to succeed first.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using StudentEngage.Models.Dtos.MicroServices.StudentSupport;
using StudentEngage.Models.Property_Classes;

using System.Reactive.Linq;

using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Support;

public class EnquiryDetailViewModel : ChatThreadViewModelBase
{
    public Guid EnquiryId { get; private set; }

    [Reactive]
    public EnquiryDetailDto Data { get; set; }

    private string ConversationId { get; set; }

    /// <summary>
    /// Data is refetched only when it has an enquiry id but no enquiry number, which marks it as a
    /// partial record. A null Data, an empty id or an existing number leaves Data unchanged.
    /// </summary>
    public async Task CheckDataAndLoadIfRequiredAsync()
    {
        if (this.Data != null
            && this.Data.EnquiryId != Guid.Empty
            && string.IsNullOrWhiteSpace(this.Data.EnquiryNumber))
        {
            this.Data = await AppEnvironment.Current.StudentSupportMicroservice.GetEnquiryByIdAsync(this.Data.EnquiryId);
        }
    }

    private string NextLink { get; set; }

    public EnquiryDetailViewModel()
    {
        this.TopLeftButtonState = TopLeftButtonState.Back;
        this.ToolBarTitle = AppResources.SupportQuery;

        this.Data = new EnquiryDetailDto();
    }

    public override async Task InitializeAsync(string threadId)
    {
        // A thread id that isn't a Guid throws before any state is touched, so an earlier
        // EnquiryId, NextLink and ChatLines stay as they were.
        if (!Guid.TryParse(threadId, out var id))
        {
            throw new ArgumentException($"ThreaId \"{threadId}\" is invalid, it must be a valid Guid string");
        }

        this.EnquiryId = id;

        // Clearing the link and the older-chats flag first, then passing a null link, makes every
        // initialization start again from the first page.
        this.NextLink = null;
        this.ThreadHasOlderChats = false;
        var response = await AppEnvironment.Current.StudentSupportMicroservice.GetEnquiryMessagesAsync(this.EnquiryId, this.NumberOfChatLinesToFetch, null);
        if (response != null)
        {
            this.NextLink = response?.NextLink;
            // The first page replaces ChatLines instead of being appended to them.
            this.ChatLines = response.Collection.Select(x => x.ToChatLineDto()).ToList();
            this.ThreadHasOlderChats = !string.IsNullOrWhiteSpace(this.NextLink);
        }
        // A null response is treated as missing authorization. NextLink is then null and ChatLines
        // keeps its previous contents.
        this.IsNotAuthorized = response == null;
    }

    public override Task<bool> IsUserBlockedAsync()
    {
        return Task.FromResult(false);
    }
    public override async Task<bool> LoadOlderChatsAsync()
    {
        // With no next link there is nothing older to fetch. A null response also returns false
        // and leaves NextLink unchanged, so a later call retries the same page.
        if (!this.ThreadHasOlderChats)
        {
            return false;
        }

        var id = this[0].Id;
        var response = await AppEnvironment.Current.StudentSupportMicroservice.GetEnquiryMessagesAsync(this.EnquiryId, this.NumberOfChatLinesToFetch, this.NextLink);
        if (response != null)
        {
            this.NextLink = response.NextLink;
            // Older pages go at the end while new sends go in at index 0, so the list runs newest
            // first.
            this.ChatLines.AddRange(response.Collection.Select(x => x.ToChatLineDto()).ToList());
            this.ThreadHasOlderChats = !string.IsNullOrWhiteSpace(this.NextLink);
            return true;
        }
        return false;
    }

    public override Task ChatLineReadAsync(StudentEngage.Models.Dtos.Chats.ChatLineDto chatLine)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// If any argument is null the method returns without changing the thread or calling the
    /// service.
    /// </summary>
    public override async Task SendNewAttachmentAsync(Base64ImageFromFile image, StudentEngage.Models.Dtos.Chats.ChatLineDto chatLine, ISendChatRequest sendChatRequest, StudentEngage.Models.AttachmentType attachmentType)
    {
        if (image == null
            || chatLine == null
            || sendChatRequest == null)
        {
            return;
        }

        // The line is shown before the upload. If CreateEnquiryMessagesAsync throws, the line
        // stays in the list with its earlier status and ChatThreadHasChanged(false) is never
        // raised.
        chatLine.SentByCurrentUser = true;
        this.ChatLines.Insert(0, chatLine);
        sendChatRequest.ChatThreadHasChanged(true);

        var dto = new NewEnquiryMessageDto
        {
            TimeSent = DateTime.UtcNow,
        };

        // The file name taken from the path is used both as the attachment name and for the MIME
        // lookup, which HeyRed.Mime resolves from the extension.
        var filename = Path.GetFileName(image.ImagePath);
        dto.Attachments = new AttachmentSummaryDto[]
        {
            new()
            {
                File = image.ImageFile,
                FileName = filename,
                MimeType = HeyRed.Mime.MimeTypesMap.GetMimeType(filename),
            },
        };

        await AppEnvironment.Current.StudentSupportMicroservice.CreateEnquiryMessagesAsync(this.EnquiryId, dto);

        // A File attachment gets the id of the latest enquiry message, fetched after the post. Any
        // other type gets a null Id below.
        if (chatLine.Attachment.Type == StudentEngage.Models.AttachmentType.File)
        {
            await this.RetrieveConversationIdOfFileAttachmentAsync();
        }

        // The replacement attachment keeps the original Type and adds the base64 content and file
        // name.
        chatLine.Attachment = new StudentEngage.Models.Dtos.Chats.ChatAttachmentDto
        {
            Id = chatLine.Attachment.Type == StudentEngage.Models.AttachmentType.File
                    ? this.ConversationId
                    : null,
            Base64Content = image.ImageFile,
            Type = chatLine.Attachment.Type,
            Name = filename,
        };
        // SentOn is the UTC time recorded on the client before the post, not a time returned by
        // the server.
        chatLine.SentOn = dto.TimeSent;
        chatLine.Status = StudentEngage.Models.MessageStatus.Sent;

        sendChatRequest.ChatThreadHasChanged(false);
    }

    public override async Task SendNewTextAsync(StudentEngage.Models.Dtos.Chats.ChatLineDto chatLine, ISendChatRequest sendChatRequest)
    {
        if (chatLine == null
            || sendChatRequest == null)
        {
            return;
        }

        chatLine.SentByCurrentUser = true;
        this.ChatLines.Insert(0, chatLine);

        sendChatRequest.ChatThreadHasChanged(true);
        var dto = new NewEnquiryMessageDto
        {
            TimeSent = DateTime.UtcNow,
            Message = chatLine.Body,
        };

        // A failure here leaves the inserted line unsent and skips the final
        // ChatThreadHasChanged(false).
        await AppEnvironment.Current.StudentSupportMicroservice.CreateEnquiryMessagesAsync(this.EnquiryId, dto);

        chatLine.SentOn = dto.TimeSent;
        chatLine.Status = StudentEngage.Models.MessageStatus.Sent;
        sendChatRequest.ChatThreadHasChanged(false);
    }

    public override Task ThreadAccessedAsync()
    {
        return Task.CompletedTask;
    }

    private async Task RetrieveConversationIdOfFileAttachmentAsync()
    {
        // Asks for a single message and formats its MessageId with "D", the hyphenated form
        // without braces.
        var response = await AppEnvironment.Current.StudentSupportMicroservice.GetEnquiryMessagesAsync(this.EnquiryId, 1, null);
        // A null response leaves ConversationId holding its previous value. A null or empty
        // Collection sets it to null.
        if (response != null)
        {
            this.ConversationId = response.Collection?.FirstOrDefault()?.MessageId.ToString("D");
        }
    }
}
