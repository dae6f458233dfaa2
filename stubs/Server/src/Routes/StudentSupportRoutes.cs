// Stands in for the StudentSupport microservice the OpenID settings point at
// (<self>/microservices/studentsupport): StudentSupportMicroservice's portal links, FAQs, ratings,
// enquiry categories, the user's enquiries, their messages and attachments. Lists come a page at a
// time (take), nextLink being the position of the next page. Every call needs a signed-in user.
using Newtonsoft.Json;
using StudentEngage.Models.Dtos.Collections;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;

namespace CaldaTia.Server.Routes;

public static class StudentSupportRoutes
{
    private const string Root = "/microservices/studentsupport/api";

    public static void Map(WebApplication app, Store store, Auth auth)
    {
        var support = store.Data.StudentSupport;

        // "{self}" in a seeded link becomes this server's own address.
        app.MapGet(Root + "/links", (HttpContext context) => HomeRoutes.WithUser(context, store, auth, user =>
            Results.Text(JsonConvert.SerializeObject(support.PortalLinks, Json.Settings).Replace("{self}", $"{context.Request.Scheme}://{context.Request.Host}"), "application/json")));

        app.MapGet(Root + "/faq/categories", (HttpContext context, int? take, string nextLink) => HomeRoutes.WithUser(context, store, auth, user =>
            Json.Ok(Page(support.FaqCategories.Select(c => new FaqCategoryDTO { Id = c.Id, DisplayName = c.DisplayName }), take, nextLink))));

        app.MapGet(Root + "/faq/faqsbycategory/{categoryId:guid}", (HttpContext context, Guid categoryId, int? take, string nextLink) => HomeRoutes.WithUser(context, store, auth, user =>
            support.FaqCategories.FirstOrDefault(c => c.Id == categoryId) is { } category
                ? Json.Ok(Page(category.Faqs.Select(f => new FaqDto { Id = f.Id, Title = f.Title }), take, nextLink))
                : Json.Error(404, "No such category.")));

        app.MapGet(Root + "/faq/{faqId:guid}", (HttpContext context, Guid faqId) => HomeRoutes.WithUser(context, store, auth, user =>
            Faq(support, faqId) is { } faq
                ? Json.Ok(new FaqDetailDto
                {
                    Title = faq.Title, Content = faq.Content, AllowRating = faq.AllowRating, AllowComments = faq.AllowComments,
                    FaqAttachments = faq.FaqAttachments?.Select(a => new AttachmentDto { Id = a.Id, FileName = a.FileName, MimeType = a.MimeType }).ToList(),
                })
                : Json.Error(404, "No such FAQ.")));

        app.MapPost(Root + "/faq/{faqId:guid}/rating", async (HttpContext context, Guid faqId) =>
        {
            var rating = await Json.ReadBody<FaqNewFeedbackDto>(context.Request);
            return HomeRoutes.WithUser(context, store, auth, user =>
            {
                var faq = Faq(support, faqId);
                if (faq == null) return Json.Error(404, "No such FAQ.");
                if (rating == null) return Json.Error(400, "No rating.");
                faq.Ratings.Add(rating);
                return Results.Ok();
            });
        });

        app.MapGet(Root + "/faq/attachment/{id:guid}", (HttpContext context, Guid id) => HomeRoutes.WithUser(context, store, auth, user =>
            support.FaqCategories.SelectMany(c => c.Faqs).SelectMany(f => f.FaqAttachments ?? new()).FirstOrDefault(a => a.Id == id) is { } attachment
                ? Json.Ok(attachment)
                : Json.Error(404, "No such attachment.")));

        app.MapGet(Root + "/enquiries/categories", (HttpContext context, int? take, string nextLink) => HomeRoutes.WithUser(context, store, auth, user =>
            Json.Ok(Page(support.EnquiryCategories, take, nextLink))));

        app.MapGet(Root + "/enquiries/myenquiries", (HttpContext context, int? take, string nextLink) => HomeRoutes.WithUser(context, store, auth, user =>
            Json.Ok(Page(support.Enquiries.Where(e => e.ProfileId == user.ProfileId).OrderByDescending(e => e.LastModified).Select(Summary), take, nextLink))));

        // A new enquiry: its text is the first message, each attachment a message of its own.
        app.MapPost(Root + "/enquiries/create", async (HttpContext context) =>
        {
            var dto = await Json.ReadBody<NewEnquiryDto>(context.Request);
            return HomeRoutes.WithUser(context, store, auth, user =>
            {
                var category = support.EnquiryCategories.FirstOrDefault(c => c.EnquiryCategoryId == dto?.EnquiryCategoryId);
                if (category == null || string.IsNullOrWhiteSpace(dto.EnquiryDescription)) return Json.Error(400, "An enquiry needs a category and a description.");
                var enquiry = new SupportEnquiry
                {
                    EnquiryId = Guid.NewGuid(), EnquiryNumber = $"ENQ-{1000 + support.Enquiries.Count}", EnquiryCategory = category.Label,
                    Status = "Open", LastModified = DateTime.UtcNow, CanMessage = true, ProfileId = user.ProfileId,
                };
                AddMessage(enquiry, dto.EnquiryDescription, dto.Attachments);
                support.Enquiries.Add(enquiry);
                return Json.Ok(Summary(enquiry));
            });
        });

        app.MapGet(Root + "/enquiries/{enquiryId:guid}", (HttpContext context, Guid enquiryId) => HomeRoutes.WithUser(context, store, auth, user =>
            Enquiry(support, user, enquiryId) is { } enquiry ? Json.Ok(Summary(enquiry)) : Json.Error(404, "No such enquiry.")));

        app.MapGet(Root + "/enquiries/{enquiryId:guid}/messages", (HttpContext context, Guid enquiryId, int? take, string nextLink) => HomeRoutes.WithUser(context, store, auth, user =>
            Enquiry(support, user, enquiryId) is { } enquiry
                ? Json.Ok(Page(enquiry.Messages.Select(m => new EnquiryMessageDTO
                {
                    MessageId = m.MessageId, Body = m.Body, TimeSent = m.TimeSent, SentByCurrentUser = m.SentByCurrentUser, ImageData = m.ImageData,
                    File = m.File == null ? null : new AttachmentDto { Id = m.File.Id, FileName = m.File.FileName, MimeType = m.File.MimeType },
                }), take, nextLink))
                : Json.Error(404, "No such enquiry.")));

        app.MapPost(Root + "/enquiries/{enquiryId:guid}/message", async (HttpContext context, Guid enquiryId) =>
        {
            var dto = await Json.ReadBody<NewEnquiryMessageDto>(context.Request);
            return HomeRoutes.WithUser(context, store, auth, user =>
            {
                var enquiry = Enquiry(support, user, enquiryId);
                if (enquiry == null) return Json.Error(404, "No such enquiry.");
                if (!enquiry.CanMessage) return Json.Error(403, "This enquiry is closed.");
                if (string.IsNullOrWhiteSpace(dto?.Message) && !(dto?.Attachments?.Length > 0)) return Json.Error(400, "An empty message.");
                AddMessage(enquiry, dto.Message, dto.Attachments);
                return Results.Ok();
            });
        });

        // A file sent in a conversation, by the id of its message.
        app.MapGet(Root + "/enquiries/attachment/{id:guid}", (HttpContext context, Guid id) => HomeRoutes.WithUser(context, store, auth, user =>
            support.Enquiries.Where(e => e.ProfileId == user.ProfileId).SelectMany(e => e.Messages).FirstOrDefault(m => m.File != null && (m.MessageId == id || m.File.Id == id)) is { } message
                ? Json.Ok(message.File)
                : Json.Error(404, "No such attachment.")));
    }

    private static SupportFaq Faq(SupportData support, Guid id) => support.FaqCategories.SelectMany(c => c.Faqs).FirstOrDefault(f => f.Id == id);

    private static SupportEnquiry Enquiry(SupportData support, User user, Guid id) =>
        support.Enquiries.FirstOrDefault(e => e.EnquiryId == id && e.ProfileId == user.ProfileId);

    private static EnquiryDetailDto Summary(SupportEnquiry e) => new()
    {
        EnquiryId = e.EnquiryId, EnquiryNumber = e.EnquiryNumber, EnquiryCategory = e.EnquiryCategory, Status = e.Status, LastModified = e.LastModified, CanMessage = e.CanMessage,
    };

    /// <summary>The owner's text and files, newest first: an image inline, any other file by its message id.</summary>
    private static void AddMessage(SupportEnquiry enquiry, string text, AttachmentSummaryDto[] attachments)
    {
        var now = DateTime.UtcNow;
        if (!string.IsNullOrWhiteSpace(text))
            enquiry.Messages.Insert(0, new EnquiryMessageDTO { MessageId = Guid.NewGuid(), Body = text, TimeSent = now, SentByCurrentUser = true });
        foreach (var a in attachments ?? Array.Empty<AttachmentSummaryDto>())
        {
            var id = Guid.NewGuid();
            var image = a.MimeType?.StartsWith("image/") == true;
            enquiry.Messages.Insert(0, new EnquiryMessageDTO
            {
                MessageId = id, TimeSent = now, SentByCurrentUser = true, ImageData = image ? a.File : null,
                File = image ? null : new AttachmentDto { Id = id, FileName = a.FileName, MimeType = a.MimeType, Base64 = a.File },
            });
        }
        enquiry.LastModified = now;
    }

    private static PagedCollection<T> Page<T>(IEnumerable<T> items, int? take, string nextLink)
    {
        var all = items.ToList();
        var skip = int.TryParse(nextLink, out var s) ? s : 0;
        var page = all.Skip(skip).Take(take is > 0 ? take.Value : all.Count).ToList();
        return new PagedCollection<T> { Collection = page, Count = page.Count, NextLink = skip + page.Count < all.Count ? (skip + page.Count).ToString() : null };
    }
}
