/*
 * Action attached to an application, in camelCase JSON; both raised and completed times are
 * nullable, so either can be absent.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;

namespace StudentEngage.Models.Dtos.Applications
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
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
