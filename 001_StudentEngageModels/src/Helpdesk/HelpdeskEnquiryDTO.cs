/*
 * Models helpdesk enquiries for Newtonsoft.Json with camel-cased names. Each enquiry has its
 * category, advisor and specialist, status, timestamps and a history of actions, and
 * HelpdeskEnquiriesDTO wraps a list of enquiries.
 */
using Newtonsoft.Json;
using System;
using System.Web.Services.Description;

namespace StudentEngage.Models.Helpdesk
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class HelpdeskEnquiryDTO
  {
    /// <summary>
    /// Null when the JSON omits the action history.
    /// </summary>
    public HelpdeskEnquiryActionDTO[] Actions { get; set; }
    public string Advisor { get; set; }
    public CategoryDTO Category { get; set; }
    /// <summary>
    /// CreatedDateTime and LastUpdated stay null when absent rather than taking DateTime.MinValue.
    /// </summary>
    public DateTime? CreatedDateTime { get; set; }
    public string EnquiryId { get; set; }
    public DateTime? LastUpdated { get; set; }
    public string Message { get; set; }
    public string Specialist { get; set; }
    public string Status { get; set; }
    public string Subject { get; set; }
  }


  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class HelpdeskEnquiryActionDTO
  {
    public string ActionCode { get; set; }
    public string ActionDescription { get; set; }
    public string Message { get; set; }
    public string EmailReceipt { get; set; }
    public DateTime? ActionDate { get; set; }
    /// <summary>
    /// A missing value reads as false, so the action is then not marked as the enquirer's.
    /// </summary>
    public bool IsEnquirierAction { get; set; }
   
  }
  
    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class HelpdeskEnquiriesDTO
  {
    public HelpdeskEnquiryDTO[] Enquiries { get; set; }
  }
}
