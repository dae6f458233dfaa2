/*
 * One sort choice, made of a field, a direction and a selected flag. GroupFilesProviderBase.SortBy
 * uses it to find the choice to mark, and it also builds the text shown for that choice.
 */
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.Services.Groups.Attachments.Sorting
{
    public class SortOption
    {
        private string SortDirectionDescription => 
            SortOrder == SortOrder.Asc ? AppResources.Ascending : AppResources.Descending;

        private string SelectedSymbol => Selected ? " ✓" : "";

        /// <summary>
        /// For example, a selected Date-descending option reads as the Date label, a space, the
        /// descending text, then " ✓".
        /// </summary>
        public string Label => SortByField.Label + " " + SortDirectionDescription + SelectedSymbol;
        public bool Selected { get; set; }
        public SortByField SortByField { get; set; }
        public SortOrder SortOrder { get; set; }

        public SortOption()
        {
        }

        public SortOption(SortByField sortBy, SortOrder sortOrder, bool isSelected)
        {
            SortByField = sortBy;
            SortOrder = sortOrder;
            Selected = isSelected;
        }

        /// <summary>
        /// Equality here looks only at the field Value and the order. Label and Selected are
        /// ignored.
        /// </summary>
        public virtual bool IsSameAs(SortOption sortOption)
        {
            return sortOption.SortByField.Value == SortByField.Value &&
                   sortOption.SortOrder == SortOrder;
        }
    }
}
