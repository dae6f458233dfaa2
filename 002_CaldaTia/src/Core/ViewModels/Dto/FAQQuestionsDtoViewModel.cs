using System;
using ReactiveUI;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// One question of an FAQ category. Data is the DTO itself, which the detail page is opened
    /// with.
    /// </summary>
    public class FAQQuestionsDtoViewModel : ReactiveObject
    {
        public FaqDto Data { get; }

        public Guid Id => Data.Id;

        public string Title => Data.Title;

        public FAQQuestionsDtoViewModel(FaqDto f)
        {
            Data = f;
        }
    }
}
