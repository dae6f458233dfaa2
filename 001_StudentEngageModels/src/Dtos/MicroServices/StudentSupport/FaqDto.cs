using System;

namespace StudentEngage.Models.Dtos.MicroServices.StudentSupport
{
    /// <summary>
    /// A frequently asked question as listed under its category; its answer is fetched by Id.
    /// </summary>
    public class FaqDto
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
    }
}
