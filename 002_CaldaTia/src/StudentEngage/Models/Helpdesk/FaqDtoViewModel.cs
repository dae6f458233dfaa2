/*
 * Read-only FAQ view model mapped from its DTO, holding the question, answer, view count, a
 * critical flag and category view models built from the DTO's categories.
 */
using System.Collections.Generic;
using ReactiveUI;
using ReactiveUI.Legacy;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Base;

namespace StudentEngage.Models.Helpdesk
{
    public class FaqDtoViewModel : MappedViewModel<FaqDtoViewModel, FaqDTO>
    {
        public string Question { get; }

        public string Answer { get; }

        public int ViewCount { get; }

        public bool IsCritical { get; }

        public List<CategoryDtoViewModel> Categories { get; } = new List<CategoryDtoViewModel>();

        public FaqDtoViewModel(FaqDTO f)
        {
            // SafeMapList is called on the list created by the property initializer, so Categories
            // exists before mapping.
            Categories.SafeMapList(f.Categories, x => new CategoryDtoViewModel(x));
            Question = f.Question;
            Answer = f.Answer;
            ViewCount = f.ViewCount;
            IsCritical = f.IsCritical;
        }
    }
}
