/*
 * Creates LikesViewModel from the Intent before OnCreateWithActionBar sets up the screen with the
 * BenefitsActivity layout. The swipe-refresh spinner follows IsLoading, and ListView gets an
 * adapter that reads ViewModel.Items directly and makes a LikesListViewItem for each entry and
 * position.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using ReactiveUI;
using StudentEngage.Models.Dtos.Likes;
using CaldaTia.Core.ViewModels;
using CaldaTia.Core.ViewModels.Dto.General;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Adapters;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Views;

namespace CaldaTia.Droid.Activities.Posts
{
    /// <summary>Who liked a post or comment, one LikesListViewItem each; a tap opens the profile.</summary>
    [Activity(Label = "Likes", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LikesActivity : PagedListAppCompatActivityBase<LikesViewModel, ApiLikeDtoViewModel, ApiLikeDTO>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = new LikesViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));
            OnCreateWithActionBar(savedInstanceState, Resource.Layout.BenefitsActivity);

            this.WhenAnyValue(x => x.ViewModel.IsLoading)
                .Subscribe(ShowSwipeToRefreshProgress);

            ListView.Adapter = new ElevatedItemsListAdapter<ApiLikeDtoViewModel>(ViewModel.Items, (x, p) => new LikesListViewItem(this, x, p));
        }
    }
}
