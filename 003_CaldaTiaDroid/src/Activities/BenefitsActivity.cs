/*
 * Shows a portrait screen listing benefit previews through the paged-list base activity. OnCreate
 * creates the view model, builds the layout, ties the loading flag to the swipe-to-refresh
 * spinner, fills the empty view, optionally adds search, and turns list taps into the view model's
 * selected benefit.
 */
using System;
using Android.App;
using Android.Content.PM;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Benefits;
using CaldaTia.Core.ViewModels.Dto;
using StudentEngage.Models.Dtos.Benefits;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Adapters;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Activities
{
    [Activity(Label = "Benefits", ScreenOrientation = ScreenOrientation.Portrait)]
    class BenefitsActivity : PagedListAppCompatActivityBase<BenefitsViewModel, ApiBenefitPreviewViewModel, ApiBenefitPreviewDTO>

    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            // Assigned first because every step below reads ViewModel.
            ViewModel = new BenefitsViewModel();
            OnCreateWithActionBar(savedInstanceState, Resource.Layout.BenefitsActivity);


            this.WhenAnyValue(x => x.ViewModel.IsLoading)
                .Subscribe(ShowSwipeToRefreshProgress);

            EmptyView.CustomizeEmptyView(
                ViewModel.EmptyViewTitle,
                ViewModel.EmptyViewDescription,
                Resource.Drawable.empty_hub_information);

            if (ViewModel.IsSearchIconVisible)
            {
                AddSearchIconToToolbarWithAction();
            }

            ListView.Adapter = new ElevatedItemsListAdapter<ApiBenefitPreviewViewModel>(ViewModel.Items, (x, p) => new BenefitListViewItem(this, x, p));
            ListView.ItemClick += (sender, args) =>
            {
                // Clearing first makes each tap a change of value, even when the same item is
                // tapped twice.
                ViewModel.SelectedBenefit = null;
                ViewModel.SelectedBenefit = ViewModel.Items[args.Position];
            };
        }

    }
}
