/*
 * Remembers the last selected ViewPager page in PageId and restores it when a pager is attached.
 * Callers keep the returned helper and pass it back to CreateOrRestore with a pager to reselect
 * that page.
 */
using System;
using AndroidX.ViewPager.Widget;
using Microsoft.AppCenter.Crashes;

namespace CaldaTia.Droid.Infrastructure.Utilities.ViewPagerHelpers
{
    public class ViewPagerTabHelper
    {
        public int PageId { get; set; }

        private ViewPagerTabHelper()
        {
        }

        public static ViewPagerTabHelper CreateOrRestore(ViewPagerTabHelper? helper, ViewPager pager)
        {
            helper = helper ?? new ViewPagerTabHelper();
            helper.RememberAndRestoreTab(pager);
            return helper;
        }

        private void RememberAndRestoreTab(ViewPager viewPager)
        {
            // Removing before adding keeps a single handler when the same pager is passed again.
            viewPager.PageSelected -= ViewPager_PageSelected;
            viewPager.PageSelected += ViewPager_PageSelected;
            RestoreLastTab(viewPager);
        }

        private void RestoreLastTab(ViewPager viewPager)
        {
            try
            {
                // Page 0 is the pager's default, so nothing is restored for it. Failures from
                // SetCurrentItem are only tracked.
                if (PageId > 0)
                {
                    viewPager.SetCurrentItem(PageId, false);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        private void ViewPager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            PageId = e.Position;
        }
    }
}
