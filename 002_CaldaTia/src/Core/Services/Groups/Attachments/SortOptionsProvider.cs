/*
 * Defines the sortable fields for group attachments and the option lists built from them. Each
 * list offers every field in ascending and descending order, six options in all. Date descending
 * starts out selected.
 */
using System.Collections.Generic;
using CaldaTia.Core.Services.Groups.Attachments.Sorting;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.Services.Groups.Attachments
{
    public static class SortOptionsProvider
    {
        /// <summary>
        /// Value is the key that SortOption.IsSameAs compares. Label is the localized text used to
        /// build SortOption.Label.
        /// </summary>
        public static readonly SortByField FileNameField =
            new() { Value = "FileName", Label = AppResources.FileName };

        public static readonly SortByField DateField =
            new() { Value = "Date", Label = AppResources.Date };

        public static readonly SortByField AuthorField =
            new() { Value = "Author", Label = AppResources.Author };

        /// <summary>
        /// Because this is an expression-bodied property, every read builds a fresh list of new
        /// SortOption objects. Selection changes made through SortBy on one list never show up in a
        /// later read.
        /// </summary>
        public static List<SortOption> GroupFilesSortOptions => new()
        {
            new SortOption(FileNameField, SortOrder.Asc, false),
            new SortOption(FileNameField, SortOrder.Desc, false),
            new SortOption(DateField, SortOrder.Asc, false),
            new SortOption(DateField, SortOrder.Desc, true),
            new SortOption(AuthorField, SortOrder.Asc, false),
            new SortOption(AuthorField, SortOrder.Desc, false)
        };

        public static List<SortOption> GroupImagesSortOptions => new()
        {
            new SortOption(FileNameField, SortOrder.Asc, false),
            new SortOption(FileNameField, SortOrder.Desc, false),
            new SortOption(DateField, SortOrder.Asc, false),
            new SortOption(DateField, SortOrder.Desc, true),
            new SortOption(AuthorField, SortOrder.Asc, false),
            new SortOption(AuthorField, SortOrder.Desc, false)
        };
    }
}
