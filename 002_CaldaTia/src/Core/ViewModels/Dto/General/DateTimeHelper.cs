using System;

namespace CaldaTia.Core.ViewModels.Dto.General
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// Orders nullable dates for sorting: a missing date counts as DateTime.MinValue, so it
        /// comes first, as the "no date" section of a sectioned list does.
        /// </summary>
        public static int Compare(DateTime? x, DateTime? y)
        {
            return DateTime.Compare(x ?? DateTime.MinValue, y ?? DateTime.MinValue);
        }
    }
}
