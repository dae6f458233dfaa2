/*
 * Copies the items, adds one header item per distinct key, and sorts everything together. The
 * result is a new read-only snapshot that does not follow later changes to the source.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace CaldaTia.Core.Extensions
{
    public static class ReadOnlyObservableCollectionExtension
    {
        public static ReadOnlyObservableCollection<TViewModel> ToSectionedList<TViewModel, TKey>(
            this ReadOnlyObservableCollection<TViewModel> viewModels, 
            System.Func<TViewModel, TViewModel> findSectionsFunc,
            System.Func<TViewModel, TKey> keySelector,
            System.Comparison<TViewModel> sortFunc)
        {
            var listViewModels = viewModels.ToList();
            // Each item is mapped to a header candidate, and only the first candidate per key is
            // kept; for example, items A1, A2 and B1 keyed by letter add two headers.
            var sectionsList = viewModels.Select(findSectionsFunc).GroupBy(keySelector).Select(x => x.First());
            listViewModels.AddRange(sectionsList);
            listViewModels.Sort(sortFunc);
            return new ReadOnlyObservableCollection<TViewModel>(new ObservableCollection<TViewModel>
                (listViewModels));
        }
    }
}
