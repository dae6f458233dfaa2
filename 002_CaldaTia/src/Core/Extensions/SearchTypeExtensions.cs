/*
 * Maps each app search category to its Lucene searchable type.
 */
using StudentEngage.Models;

namespace CaldaTia.Core.Extensions;

public static class SearchTypeExtensions
{
    public static LuceneSearchableType GetLuceneSearchableTypeFromSearchType(this SearchType searchType)
    {
        // Everything is the starting value, so All and any category not listed in the switch both
        // yield Everything.
        LuceneSearchableType type = LuceneSearchableType.Everything;
        switch (searchType)
        {
            case SearchType.All:
                type = LuceneSearchableType.Everything;
                break;
            case SearchType.Users:
                type = LuceneSearchableType.User;
                break;
            case SearchType.Groups:
                type = LuceneSearchableType.Group;
                break;
            case SearchType.Pages:
                type = LuceneSearchableType.Page;
                break;
            case SearchType.Events:
                type = LuceneSearchableType.Event;
                break;
            case SearchType.Benefit:
                type = LuceneSearchableType.StudentBenefitPost;
                break;
            case SearchType.Todo:
                type = LuceneSearchableType.TodoPost;
                break;
            default:
                break;
        }
        return type;
    }
}
