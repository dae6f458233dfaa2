using System;
using ReactiveUI;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// One FAQ category of the student support service.
    /// </summary>
    public class FAQCategoryDtoViewModel : ReactiveObject
    {
        public Guid CategoryId { get; }

        public string DisplayName { get; }

        public FAQCategoryDtoViewModel(FaqCategoryDTO c)
        {
            CategoryId = c.Id;
            DisplayName = c.DisplayName;
        }
    }
}
