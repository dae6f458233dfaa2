/*
 * Enquiry chat parameter that takes its ThreadId from Data.EnquiryId and keeps Key and ThreadId
 * out of JSON.
 */
using Newtonsoft.Json;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;

namespace CaldaTia.Core.NavigationParameters;

public class EnquiryDetailNavigationParameter : ChatThreadParameter
{
    [JsonIgnore]
	public override string Key => "EnquiryDetailNavigationParameter";

    /// <summary>
    /// Data must be set before ThreadId is read.
    /// </summary>
    [JsonIgnore]
	public override string ThreadId => Data.EnquiryId.ToString();

	public EnquiryDetailDto Data { get; set; }
}
