/*
 * Describes library catalogue items and loans as plain data for JSON exchange through
 * Newtonsoft.Json. BookLoanDTO wraps one BookDTO with nullable start and due dates. BookDTO nests
 * an ExternalLinkDTO and a LocationDTO, and neither class holds any logic.
 */
using System;
using Newtonsoft.Json;
using StudentEngage.Models.General;

namespace StudentEngage.Models.Library
{
    /// <summary>
    /// The camel-case strategy renames each property on the wire, so PublicationDate becomes
    /// publicationDate and the all-capitals ISBN becomes isbn.
    /// </summary>
    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class BookDTO
    {
        public DateTime? PublicationDate { get; set; }
        public string MaterialType { get; set; }
        public string Language { get; set; }
        public string SubjectCategory { get; set; }
        public string SubjectSubCategory { get; set; }
        public string Author { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Format { get; set; }
        public string Year { get; set; }
        public string Frequency { get; set; }
        public string Added { get; set; }
        public string Shelfmark { get; set; }
        public DateTime? LastUpdated { get; set; }
        public ExternalLinkDTO ResourceURL { get; set; }
        public string InterfaceLanguage { get; set; }
        public string ResultsperPage { get; set; }
        public string LibraryName { get; set; }
        public LocationDTO LibraryLocation { get; set; }
        public string ISBN { get; set; }
    }
    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class BookLoanDTO
    {
        public DateTime? StartDate { get; set; }
        public DateTime? DueDate { get; set; }
        public BookDTO Book { get; set; }
    }
}
