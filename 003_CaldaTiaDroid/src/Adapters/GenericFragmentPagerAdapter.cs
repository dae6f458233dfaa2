using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;

namespace CaldaTia.Droid.Adapters
{
    /// <summary>
    /// Pages (tabs) each made from a view-creating function and a title, in the order they are
    /// added.
    /// </summary>
    public class GenericFragmentPagerAdapter : FragmentPagerAdapter
    {
        private readonly List<(Fragment Fragment, string Title)> _pages = new List<(Fragment, string)>();

        public GenericFragmentPagerAdapter(FragmentManager fragmentManager) : base(fragmentManager)
        {
        }

        public override int Count => _pages.Count;

        public override Fragment GetItem(int position) => _pages[position].Fragment;

        public override string GetPageTitle(int position) => _pages[position].Title;

        /// <summary>
        /// Adds a page whose view the function creates (from the inflater, the pager and the saved
        /// state) when the page is first shown.
        /// </summary>
        public void AddFragmentView(Func<LayoutInflater, ViewGroup, Bundle, View> createView, string title)
        {
            _pages.Add((new ViewFragment(createView), title));
            NotifyDataSetChanged();
        }

        private sealed class ViewFragment : Fragment
        {
            private readonly Func<LayoutInflater, ViewGroup, Bundle, View> _createView;

            public ViewFragment(Func<LayoutInflater, ViewGroup, Bundle, View> createView)
            {
                _createView = createView;
            }

            public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
            {
                return _createView(inflater, container, savedInstanceState);
            }
        }
    }
}
