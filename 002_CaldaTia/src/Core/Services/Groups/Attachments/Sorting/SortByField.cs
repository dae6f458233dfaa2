/*
 * Pairs a sort key with its localized display label.
 */
namespace CaldaTia.Core.Services.Groups.Attachments.Sorting
{
    public struct SortByField
    {
        public string Value { get; set; }
        public string Label { get; set; }
    }
}
