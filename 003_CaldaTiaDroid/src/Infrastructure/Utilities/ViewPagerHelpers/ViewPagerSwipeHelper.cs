/*
 * Keeps a SwipeRefreshLayout from taking horizontal swipes in a ViewPager. Refresh is switched off
 * as soon as the user starts dragging between pages. When the pager settles, refresh is switched
 * back on only if the visible page's list is scrolled to its top. The current page is found from
 * the pager's scroll position.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Java.Lang;
using Object = Java.Lang.Object;

namespace CaldaTia.Droid.Infrastructure.Utilities.ViewPagerHelpers
{
    public class ViewPagerSwipeHelper : Object, ViewPager.IOnPageChangeListener
    {
        private readonly ViewPager mViewPager;
        private readonly SwipeRefreshLayout _srl;

        public ViewPagerSwipeHelper(ViewPager viewPager, SwipeRefreshLayout srl)
        {
            mViewPager = viewPager;
            _srl = srl;
        }

        /// <summary>
        /// Other states, such as settling, leave the refresh state as it is.
        /// </summary>
        public void OnPageScrollStateChanged(int state)
        {
            switch (state)
            {
                case ViewPager.ScrollStateIdle:
                    // Side-swipe finished
                    HandleSwipeToRefreshEnabled();
                    break;
                case ViewPager.ScrollStateDragging:
                    // Started side-swipe
                    EnableDisableSwipeRefresh(false);
                    break;
            }
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            // Not used in this implementation
        }

        public void OnPageSelected(int position)
        {
            // Not used in this implementation
        }

        private void EnableDisableSwipeRefresh(bool enable)
        {
            _srl.Enabled = enable;
        }

        /// <summary>
        /// Call this when you want to check the Swipeable list item is top visible item if it is true it will enable the SwipeRefreshView otherwise disable.
        /// </summary>
        private void HandleSwipeToRefreshEnabled()
        {
            // The cast assumes the page's first child is a ListView.
            ListView? lv = (ListView?)GetCurrentPage()?.GetChildAt(0);
            var isListViewAtTop = false;

            // No page, or a list with no rows, counts as being at the top, so refresh is enabled.
            if (lv is null || lv.ChildCount == 0)
            {
                EnableDisableSwipeRefresh(true);
                return;
            }

            isListViewAtTop = lv.GetChildAt(0).Top == 0;

            EnableDisableSwipeRefresh(isListViewAtTop);
        }

        private ViewGroup? GetCurrentPage()
        {
            // This is the pager's visible left edge in its own coordinates; the page whose
            // horizontal span contains it is the current one. Example: 1080 px pages, ScrollX 2160
            // and no padding select the child spanning 2160 to 3240. Decor views are skipped.
            int x = mViewPager.ScrollX + mViewPager.PaddingLeft;
            for (int i = 0; i < mViewPager.ChildCount; i++)
            {
                View? child = mViewPager.GetChildAt(i);
                if (child is null || (child.LayoutParameters as ViewPager.LayoutParams)?.IsDecor == true)
                    continue;
                if (child.Left <= x && x < child.Right)
                    return (ViewGroup)child;
            }
            return null;
        }
    }
}
