/*
 * Gives the full view of one enrolment: course details, location, fees, dates, status, tutor and
 * staff contact, plus arrays of links, payments and receipts. SummaryDTO repeats a subset of these
 * fields.
 */
using Newtonsoft.Json;
using System;
using System.Web.Services.Description;
using StudentEngage.Models.General;

namespace StudentEngage.Models.Enrolment
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class DetailDTO
  {
     public string CourseName { get; set; }
    public string CourseDescription { get; set; }
    public string CourseTopic { get; set; }
    /// <summary>
    /// CourseYear and CourseFees are not nullable, so a field missing from the JSON reads as 0 and
    /// cannot be told apart from a real zero.
    /// </summary>
    public int CourseYear { get; set; }
    public string QualificationName { get; set; }
    public LocationDTO CourseLocation { get; set; }
    public double CourseFees { get; set; }
    public string CourseGroup { get; set; }
    public string EnrolmentID { get; set; }
    public DateTime? EnrolmentStartDate { get; set; }
    public string EnrolmentStatus { get; set; }
    public DateTime? EnrolmentEndDate { get; set; }
    public string PastoralTutor { get; set; }
    public string WithdrawalReason { get; set; }
    public string StaffName { get; set; }
    /// <summary>
    /// Serialized as staffemailaddress, because only the first letter is lowered.
    /// </summary>
    public string Staffemailaddress { get; set; }
    public ExternalLinkDTO[] ExternalLinks { get; set; }
    public PaymentDTO[] Payments { get; set; }
    public ReceiptDTO[] Receipts { get; set; }
  }
}
