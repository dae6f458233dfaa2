using System;
using AndroidX.Fragment.App;
using CaldaTia.Core.ViewModels.Main;

namespace CaldaTia.Droid.Activities.Main
{
    /// <summary>
    /// The pages of the main screen: one per MainScreenViewState, in the enum's order, each made
    /// by MainActivity.GetFragment.
    /// </summary>
    public class ViewPagerAdapter : FragmentPagerAdapter
    {
        private static readonly int PageCount = Enum.GetValues(typeof(MainScreenViewState)).Length;

        private readonly MainActivity _activity;

        public ViewPagerAdapter(MainActivity activity, FragmentManager fragmentManager) : base(fragmentManager)
        {
            _activity = activity;
        }

        public override int Count => PageCount;

        public override Fragment GetItem(int position) => _activity.GetFragment(position);
    }
}
