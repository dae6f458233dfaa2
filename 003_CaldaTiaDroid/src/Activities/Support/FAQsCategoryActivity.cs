/*
 * Lists FAQ categories in a paged RecyclerView, where tapping a category calls
 * NavigateToFAQQuestionDetails on the view model. Unlike the questions screen, it takes no
 * navigation parameter and finds the empty view, refresh layout and list by id on each access.
 * OnCreate prepares the layout, creates the view model, builds the adapter over its Items, and
 * then binds the refresh, busy, empty and loaded states.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Plugin.CurrentActivity;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Core.ViewModels.Support;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Adapters;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Listeners;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Droid.Views.Support;
using ReactiveUI;
using CaldaTia.Localization.Resources;
using System.Reactive.Linq;
using System.Reactive.Disposables;

namespace CaldaTia.Droid.Activities.Support
{
    [Activity(Label = "FAQsCategoryActivity")]
    class FAQsCategoryActivity : PagedListAppCompatActivityBase<FAQCategoriesViewModel, FAQCategoryDtoViewModel, FaqCategoryDTO>
    {
        BasicRecyclerViewAdapter<FAQCategoryDtoViewModel, FAQCategoryItemView> _adapter;

        /// <summary>
        /// Each of these three properties calls FindViewById on every access, so they only return
        /// views once the layout has been set.
        /// </summary>
        protected View EmptyView => FindViewById(Resource.Id.empty_view);
        protected SwipeRefreshLayout SwipeRefreshLayout => FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout);
        protected RecyclerView ListView => FindViewById<RecyclerView>(Resource.Id.list);

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            // Uses the basic list layout, which has to contain the empty_view,
            // swipe_refresh_layout and list ids used above.
            OnCreatePagedList(savedInstanceState, Resource.Layout.activity_basic_list);
            ViewModel = new FAQCategoriesViewModel();
            // Has to follow the view model assignment, because the adapter reads ViewModel.Items.
            InitialiseAdapterAndScrollListener();
            SetBindings();
        }
        void InitialiseAdapterAndScrollListener()
        {
            // Category rows reuse the questions item layout, but are displayed through
            // FAQCategoryItemView.
            int ItemViewId = Resource.Layout.faq_questions_item_view;
            //Get the current activity
            var context = CrossCurrentActivity.Current.Activity;
            // A tap on a category row calls NavigateToFAQQuestionDetails on the view model.
            _adapter =
                new BasicRecyclerViewAdapter<FAQCategoryDtoViewModel, FAQCategoryItemView>
                (ViewModel.Items, ItemViewId, ViewModel.NavigateToFAQQuestionDetails);
            ListView.SetLayoutManager(new LinearLayoutManagerWithoutPredictiveItemAnimation(context));
            ListView.AddItemDecoration(new SimpleItemDecoration(this));
            ListView.HasFixedSize = false;
            ListView.SetAdapter(_adapter);
        }
        void SetBindings()
        {
            // Refresh forces a reload; the handler is attached on every activation and detached
            // through d when the activity deactivates.
            this.WhenActivated((Action<IDisposable> d) =>
            {
                EventHandler refreshHandler = (s, e) => ViewModel.ExecuteRefreshCommand(true);
                SwipeRefreshLayout.Refresh += refreshHandler;
                d(Disposable.Create(() => SwipeRefreshLayout.Refresh -= refreshHandler));
            });

            // The refresh spinner follows the view model's IsBusy flag.
            ViewModel.WhenAnyValue(x => x.IsBusy)
            .Subscribe(isBusy => SwipeRefreshLayout.ToggleLoader(isBusy));

            ViewModel.WhenAnyValue(x => x.IsEmpty)
                .Subscribe(empty =>
                {
                    // When the list is empty it shows the view model's title and description with
                    // the folder icon; once items are present, the empty view is hidden with Gone.
                    if (empty)
                    {
                        // Using faq response description (Insted of Language file.)
                        EmptyView.CustomizeEmptyView(ViewModel.FAQsEmptyViewTitle, ViewModel.EmptyViewDescription,
                            Resource.Drawable.app_icon_empty_favourites_folder);
                    }
                    else
                    {
                        EmptyView.Visibility = Android.Views.ViewStates.Gone;
                    }
                });

            // Whenever IsDataLoaded changes to true, a new load-more scroll listener is added to
            // the list.
            this.WhenAnyValue(x => x.ViewModel.IsDataLoaded)
               .WhereTrue()
               .Subscribe(loaded =>
               {
                   var ScrollListener = new RecyclerViewLoadMoreScrollListener(this);
                   ListView.AddOnScrollListener(ScrollListener);
               }
               );
        }
    }
}
