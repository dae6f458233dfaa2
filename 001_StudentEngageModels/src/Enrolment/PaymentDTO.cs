/*
 * Holds fee and instalment data for one enrolment: money as decimal, so amounts keep exact
 * base-ten cents, along with the plan's count and frequency, due dates, status and links.
 */
using Newtonsoft.Json;
using System;
using System.Web.Services.Description;
using StudentEngage.Models.General;

namespace StudentEngage.Models.Enrolment
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class PaymentDTO
  {
     public string EnrolmentID { get; set; }
    public decimal Totaltpay { get; set; }
    public decimal TotalOutstanding { get; set; }
    /// <summary>
    /// Serialized as discounts_Waivers; the underscore is kept and only the leading letter is
    /// lowered.
    /// </summary>
    public decimal Discounts_Waivers { get; set; }
    public string InstalmentPlanID { get; set; }
    /// <summary>
    /// Missing numeric fields in this class deserialize as 0.
    /// </summary>
    public int Numberofpayments { get; set; }
    public string Frequencyofpayments { get; set; }
    public DateTime? FirstpaymentDate { get; set; }
    public DateTime? InstalmentDueDate { get; set; }
    public decimal InstalmentAmount { get; set; }
    public string PaymentStatus { get; set; }
    public string FeeDescription { get; set; }
    public DateTime? FeeDate { get; set; }
    public decimal CurrentFee { get; set; }
    public ExternalLinkDTO[] ExternalLinks { get; set; }
  }
}
