// Stands in for the StudentSupport microservice's tables (part of the in-memory store): portal links,
// FAQ categories with their FAQs, attachments and ratings, enquiry categories, and each user's
// enquiries with their conversation.
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;

namespace CaldaTia.Server;

public partial class Seed
{
    public SupportData StudentSupport { get; set; } = new();
}

public class SupportData
{
    public List<ExternalLinkDTO> PortalLinks { get; set; } = new();
    public List<SupportFaqCategory> FaqCategories { get; set; } = new();
    public List<EnquiryDto> EnquiryCategories { get; set; } = new();
    public List<SupportEnquiry> Enquiries { get; set; } = new();
}

public class SupportFaqCategory : FaqCategoryDTO
{
    public List<SupportFaq> Faqs { get; set; } = new();
}

/// <summary>An FAQ; its attachments hold their content (Base64), sent only when one is fetched by id.</summary>
public class SupportFaq : FaqDetailDto
{
    public Guid Id { get; set; }
    public List<FaqNewFeedbackDto> Ratings { get; set; } = new();
}

/// <summary>A user's enquiry; Messages newest first, SentByCurrentUser meaning sent by its owner.</summary>
public class SupportEnquiry : EnquiryDetailDto
{
    public int ProfileId { get; set; }
    public List<EnquiryMessageDTO> Messages { get; set; } = new();
}
