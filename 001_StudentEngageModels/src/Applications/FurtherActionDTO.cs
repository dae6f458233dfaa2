/*
 * Records one follow-up action on an application; both timestamps are nullable, so a JSON null or
 * missing field leaves them null rather than DateTime.MinValue.
 */
using Newtonsoft.Json;
using System;
using System.Web.Services.Description;

namespace StudentEngage.Models.Applications
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class FurtherActionDTO
  {
    public string SmsActionId { get; set; }
    public string ActionType { get; set; }
    public string Description { get; set; }
    public DateTime? RaisedDateTime { get; set; }
    public DateTime? CompletedDateTime { get; set; }
    public string Status { get; set; }
  }
}
