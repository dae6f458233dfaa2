/*
 * Kinds of searchable item as single bits, 1 << 0 to 1 << 5 (1 to 32), with All = 63, the sum of
 * all six bits.
 */
namespace ZalvoVik.Domain.Contracts.Lucene
{
    public enum LuceneSearchableType
    {
        Profile = 1 << 0,
        Group = 1 << 1,
        UserPage = 1 << 2,
        Event = 1 << 3,
        Benefit = 1 << 4,
        ToDoItem = 1 << 5,
        All = 63
    }
}
