using System;

namespace StudentEngage.Models.Dtos.MicroServices.StudentSupport
{
    /// <summary>
    /// A category of frequently asked questions.
    /// </summary>
    public class FaqCategoryDTO
    {
        public Guid Id { get; set; }
        public string DisplayName { get; set; }
    }
}
