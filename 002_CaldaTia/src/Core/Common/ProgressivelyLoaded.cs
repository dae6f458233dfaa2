/*
 * Carries one page of items and whether another page can be requested.
 */
using System.Collections.Generic;
using StudentEngage.Models.Dtos.Profile;

namespace CaldaTia.Core.Common
{
    public class ProgressivelyLoaded<T> where T: class
    {
        public List<T> Items { get; set; }
        public bool CanFetchMore { get; set; }
    }
}
