using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CaldaTia.Core.Environment;
using CaldaTia.Droid.ViewModels.Dto.StudyRoute;

namespace CaldaTia.Core.ViewModels.Dto.StudyRoute
{
    /// <summary>
    /// Favourite marks of exams and courses, kept on the device: the ids of the favourites of each
    /// item type are stored in the cache under "Favorites." plus the type name.
    /// </summary>
    public static class FavoritesExtensions
    {
        /// <summary>
        /// Marks each item that is among the stored favourites and clears the rest. A null
        /// collection is ignored.
        /// </summary>
        public static void LoadFavorites<T>(this ObservableCollection<T> items) where T : IFavoritable
        {
            if (items is null)
            {
                return;
            }

            var favorites = ReadFavorites<T>();
            foreach (var item in items)
            {
                item.IsFavorite = item.Id != null && favorites.Contains(item.Id);
            }
        }

        /// <summary>
        /// Flips the item's mark and stores the change. A null item is ignored.
        /// </summary>
        public static void ToggleFavorite<T>(this ObservableCollection<T> items, T item) where T : IFavoritable
        {
            if (item == null || item.Id == null)
            {
                return;
            }

            item.IsFavorite = !item.IsFavorite;

            var favorites = ReadFavorites<T>();
            if (item.IsFavorite)
            {
                if (!favorites.Contains(item.Id))
                {
                    favorites.Add(item.Id);
                }
            }
            else
            {
                favorites.Remove(item.Id);
            }

            DataAccess.PutInCache(CacheKey<T>(), favorites);
        }

        private static List<string> ReadFavorites<T>()
        {
            return DataAccess.ReadCache<List<string>>(CacheKey<T>())?.ToList() ?? new List<string>();
        }

        private static string CacheKey<T>() => "Favorites." + typeof(T).Name;
    }
}
