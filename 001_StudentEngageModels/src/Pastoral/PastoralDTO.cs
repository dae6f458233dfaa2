/*
 * Describes pastoral records as plain JSON data. PastoralSummaryDTO gathers them into two arrays.
 * Log holds entries with text fields and nullable created and updated dates, and Status holds
 * entries with a status, its owner and the nullable date it was given.
 */
using System;
using Newtonsoft.Json;
using StudentEngage.Models.General;

namespace StudentEngage.Models.Pastoral
{
    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class PastoralLogDTO
    {
        public string PastoralType { get; set; }
        public string PastoralSummary { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? LastUpdatedDate { get; set; }
        public string Nature { get; set; }
        public string RelatesTo { get; set; }
        public string PastoralDescription { get; set; }
        public string Praise { get; set; }
        public string Concern { get; set; }
        public string Status { get; set; }
        public string Owner { get; set; }
        /// <summary>
        /// The camel-case strategy writes this as cc, because a leading run of capitals is
        /// lower-cased as a whole.
        /// </summary>
        public string CC { get; set; }
    }

    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class PastoralStatusDTO
    {
        public string Status { get; set; }
        public string StatusOwner { get; set; }
        public DateTime? DateGiven { get; set; }
    }

    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class PastoralSummaryDTO
    {
        public PastoralLogDTO[] Log { get; set; }
        public PastoralStatusDTO[] Status { get; set; }
    }
}
