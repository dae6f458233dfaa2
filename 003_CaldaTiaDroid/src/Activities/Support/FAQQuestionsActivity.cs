using System;
using System.Reactive;
using System.Reactive.Disposables;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Plugin.CurrentActivity;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Core.ViewModels.Support;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Adapters;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Listeners;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Droid.Views.Support;
using CaldaTia.Localization.Resources;
using CaldaTia.Core.Extensions;
using ReactiveUI;
using System.Reactive.Linq;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;

namespace CaldaTia.Droid.Activities.Support
{
    [Activity(Label = "FAQQuestionsActivity",   ScreenOrientation = ScreenOrientation.Portrait)]
    class FAQQuestionsActivity : PagedListAppCompatActivityBase<FAQQuestionsViewModel, FAQQuestionsDtoViewModel, FaqDto>
    {
        Button FloatingButton { get; set; }
        RecyclerView ListView => FindViewById<RecyclerView>(Resource.Id.list);
        BasicRecyclerViewAdapter<FAQQuestionsDtoViewModel, FAQuestionsItemView> _adapter;
        /// <summary>
        /// The steps run in a fixed order: the adapter reads ViewModel.Items, so it has to be
        /// created after the view model is assigned.
        /// </summary>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            OnCreatePagedList(savedInstanceState, Resource.Layout.activity_basic_list_with_refresh);
            ViewModel = new FAQQuestionsViewModel
            {
                NavigationParameter = GetNavigationParameter<Core.NavigationParameters.FAQQuestionsNavigationParameter>()
            };
            Title = AppResources.FAQ;
            FloatingButton.Text= AppResources.SubmitAnEnquiry;
            InitialiseAdapterAndScrollListener();
            AddSearchIconToToolbarWithAction();
            SetBindings();
        }
        void InitialiseAdapterAndScrollListener()
        {
            // Rows are inflated from this layout and shown through FAQuestionsItemView.
            int ItemViewId = Resource.Layout.faq_questions_item_view;
            //Get the current activity
            var context = CrossCurrentActivity.Current.Activity;
            // The adapter is given the view model's Items collection and uses NavigateToFAQDetails
            // as the row tap action.
            _adapter = new BasicRecyclerViewAdapter<FAQQuestionsDtoViewModel, FAQuestionsItemView>(ViewModel.Items, ItemViewId, ViewModel.NavigateToFAQDetails);
            ListView.SetLayoutManager(new LinearLayoutManagerWithoutPredictiveItemAnimation(context));
            ListView.AddItemDecoration(new SimpleItemDecoration(this));
            ListView.HasFixedSize = false;
            ListView.SetAdapter(_adapter);
        }
        void SetBindings()
        {
            // The refresh handler is attached inside WhenActivated and detached through d when the
            // activity deactivates.
            this.WhenActivated((Action<IDisposable> d) =>
            {
                // Passes true so a pull always refreshes rather than reusing loaded data.
                EventHandler refreshHandler = (s, e) => ViewModel.ExecuteRefreshCommand(true);
                SwipeRefreshLayout.Refresh += refreshHandler;
                d(Disposable.Create(() => SwipeRefreshLayout.Refresh -= refreshHandler));
            });

            ViewModel.WhenAnyValue(x => x.IsBusy)
            .Subscribe(isBusy => SwipeRefreshLayout.ToggleLoader(isBusy));

            ViewModel.WhenAnyValue(x => x.IsEmpty)
                .Subscribe(empty =>
                {
                    // The empty state gets its title, description and FAQ icon from the view
                    // model; once items exist, the empty view is hidden with Gone so it takes no
                    // space.
                    if (empty)
                    {
                        // Using faq response description (Insted of Language file.)
                        EmptyView.CustomizeEmptyView(ViewModel.FAQsEmptyViewTitle, ViewModel.EmptyViewDescription, 
                            Resource.Drawable.app_icon_empty_faq);
                    }
                    else
                    {
                        EmptyView.Visibility = Android.Views.ViewStates.Gone;
                    }
                });

            // Whenever IsDataLoaded changes to true, a new load-more listener is added and the
            // enquiry button is bound.
            this.WhenAnyValue(x => x.ViewModel.IsDataLoaded)
               .WhereTrue()
               .Subscribe(loaded =>
               {
                   var ScrollListener = new RecyclerViewLoadMoreScrollListener(this);
                   ListView.AddOnScrollListener(ScrollListener);
                   LoadLogEnquiryButton();
               }
               );
        }
        void LoadLogEnquiryButton()
        {
            // Until this runs, the floating button has no command bound to it.
            this.BindCommand(ViewModel, v => v.NavigateToLogEnquiryCommand, v => v.FloatingButton);
        }
    }
}
