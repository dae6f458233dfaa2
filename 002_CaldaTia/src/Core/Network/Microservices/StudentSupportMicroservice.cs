/*
 * Student-support client for FAQs and enquiries. Each method builds a relative path and serializes
 * any request body to UTF-8 JSON. The base class supplies the URL and token and tracks errors.
 * Paged lists pass take and a nextLink cursor, and the attachment methods unwrap the Base64 string
 * from the returned DTO.
 */
using System.Text;
using Newtonsoft.Json;
using StudentEngage.Models.Dtos.Collections;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.Network.Microservices;

public class StudentSupportMicroservice : EdgeBaseService
{
    protected override SettingKey MicroserviceKey => SettingKey.StudentSupportMicroserviceUrl;

    public async Task<PagedCollection<FaqCategoryDTO>> GetCategoriesAsync(int take, string nextLink)
    {
        // A null nextLink becomes empty: take 20 with null gives "?take=20&nextLink="; a cursor is
        // inserted exactly as given.
        var path = $"/api/faq/categories?take={take}&nextLink={nextLink}";

        return await ExecuteRequestAsync<PagedCollection<FaqCategoryDTO> >(path, HttpMethod.Get);
    }

    public async Task<PagedCollection<EnquiryDto>> GetEnquiryCategoriesAsync(int take, string nextLink)
    {
        var path = $"/api/enquiries/categories?take={take}&nextLink={nextLink}";

        return await ExecuteRequestAsync<PagedCollection<EnquiryDto>>(path, HttpMethod.Get);
    }

    /// <summary>
    /// Returns the created enquiry, or null when the call fails, because the base returns default.
    /// </summary>
    public async Task<EnquiryDetailDto> CreateNewEnquiryAsync(NewEnquiryDto enquiry)
    {
        var content = new StringContent(JsonConvert.SerializeObject(enquiry), Encoding.UTF8, "application/json");
        var path = $"/api/enquiries/create";

        return await ExecuteRequestAsync<EnquiryDetailDto>(path, HttpMethod.Post, content);
    }

    public async Task<PagedCollection<FaqDto>> GetFaqsByCategoryAsync(string categoryId, int take, string nextLink)
    {
        var path = $"/api/faq/faqsbycategory/{categoryId}?take={take}&nextLink={nextLink}";

        return await ExecuteRequestAsync<PagedCollection<FaqDto>>(path, HttpMethod.Get);
    }

    /// <summary>
    /// faqId is concatenated straight into the path, so it must be a single path segment.
    /// </summary>
    public async Task<FaqDetailDto> GetAFaqAsync(string faqId)
    {
        var path = "/api/faq/" + faqId;

        return await ExecuteRequestAsync<FaqDetailDto>(path, HttpMethod.Get);
    }

    /// <summary>
    /// The Guid formats in its default hyphenated form inside the path.
    /// </summary>
    public async Task<EnquiryDetailDto> GetEnquiryByIdAsync(Guid enquiryId)
    {
        var path = $"/api/enquiries/{enquiryId}";

        return await ExecuteRequestAsync<EnquiryDetailDto>(path, HttpMethod.Get);
    }

    public async Task<PagedCollection<EnquiryDetailDto>> GetCurrentUserEnquiriesAsync(int take, string nextLink)
    {
        var path = $"/api/enquiries/myenquiries?take={take}&nextLink={nextLink}";

        return await ExecuteRequestAsync<PagedCollection<EnquiryDetailDto>>(path, HttpMethod.Get);
    }

    /// <summary>
    /// Posts a rating for the FAQ; a failure is tracked by the base class and not reported to the
    /// caller.
    /// </summary>
    public async Task CreateNewFeedbackAsync(string faqId, FaqNewFeedbackDto newFeedback)
    {
        var content = new StringContent(JsonConvert.SerializeObject(newFeedback), Encoding.UTF8, "application/json");
        var path = "/api/faq/" + faqId + "/rating";

        await ExecuteRequestWithNoResultAsync(path, HttpMethod.Post, content);
    }

    public async Task<PagedCollection<EnquiryMessageDTO>> GetEnquiryMessagesAsync(Guid enquiryId, int take, string nextLink)
    {
        var path = $"/api/enquiries/{enquiryId}/messages?take={take}&nextLink={nextLink}";

        return await ExecuteRequestAsync<PagedCollection<EnquiryMessageDTO>>(path, HttpMethod.Get);
    }

    /// <summary>
    /// As with feedback, the caller cannot tell whether the message was stored.
    /// </summary>
    public async Task CreateEnquiryMessagesAsync(Guid enquiryId, NewEnquiryMessageDto newMessage)
    {
        var content = new StringContent(JsonConvert.SerializeObject(newMessage), Encoding.UTF8, "application/json");
        var path = $"/api/enquiries/{enquiryId}/message";

        await ExecuteRequestWithNoResultAsync(path, HttpMethod.Post, content);
    }

    /// <summary>
    /// Returns only the Base64 payload, or null if the request failed or the DTO had none; decoding
    /// is left to the caller.
    /// </summary>
    public async Task<string> GetEnquiryAttachmentAsync(Guid attachmentId)
    {
        var path = $"/api/enquiries/attachment/{attachmentId}";

        var attachment = await ExecuteRequestAsync<AttachmentDto>(path, HttpMethod.Get);

        return attachment?.Base64;
    }

    /// <summary>
    /// Same pattern as the enquiry attachment, against the FAQ attachment route.
    /// </summary>
    public async Task<string> GetFaqAttachmentAsync(Guid attachmentId)
    {
        var path = $"/api/faq/attachment/{attachmentId}";

        var attachment = await ExecuteRequestAsync<AttachmentDto>(path, HttpMethod.Get);

        return attachment?.Base64;
    }

    /// <summary>
    /// Shares the ExternalLinkDTO type with the Engage quick links but uses this service's URL.
    /// </summary>
    public async Task<StudentEngage.Models.Dtos.General.ExternalLinkDTO[]> GetPortalLinksAsync()
    {
        var path = $"/api/links";

        return await ExecuteRequestAsync<StudentEngage.Models.Dtos.General.ExternalLinkDTO[]>(path, HttpMethod.Get);
    }
}
