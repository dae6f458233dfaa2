/*
 * Builds the Explore tab from six sections. SetUpSection inflates each one from a shared section
 * layout into its own container, with a title, an optional see-more command, a visibility test and
 * a list adapter. Suggested groups use a group row holder. The other five use TextRows: plain text
 * rows that open the tapped item through a view-model action. A section's container is shown or
 * hidden again whenever its adapter reports a change or IsBusy changes, so sections appear as
 * their lists fill. The swipe layout starts the refresh command and shows IsBusy as its spinner.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reactive;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Dto.Explore;
using CaldaTia.Core.ViewModels.Dto.Home;
using CaldaTia.Core.ViewModels.Home;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.ViewHolders.Groups;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Main
{
    /// <summary>
    /// The Explore page of the main screen: suggested groups, pages and people, what's on, things
    /// to do and benefits, each section shown when ExploreViewModel says so, its items opening
    /// their page and its "see more" button the full list; the toolbar's search opens search.
    /// Pull to refresh reloads it.
    /// </summary>
    public class ExploreFragment : MainTabFragment<ExploreViewModel>
    {
        private View _view;

        public ExploreFragment(ExploreViewModel viewModel) : base(viewModel)
        {
        }

        /// <summary>
        /// The base's Refresh runs the load command, while a pull on the swipe layout runs the
        /// refresh command.
        /// </summary>
        protected override void Refresh() => ViewModel.ExecuteLoadCommand();

        /// <summary>
        /// Looked up in _view on each use, so it only works after OnCreateView has inflated the
        /// page.
        /// </summary>
        private SwipeRefreshLayout RefreshLayout => _view.FindViewById<SwipeRefreshLayout>(Resource.Id.ExploreRefreshLayout);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.fragment_explore, container, false);

            SetUpSection(Resource.Id.ExploreSuggestedGroups, ViewModel.SuggestedGroupsTitle, x => x.ShowMoreSuggestedGroups,
                () => ViewModel.IsSuggestedGroupsVisible,
                new TabListAdapter<BasicGroupDtoViewModel>(ViewModel.SuggestedGroups.Items, Resource.Layout.basic_group_item,
                    view => new BasicGroupViewHolder(view, ViewModel.HideDate)));

            SetUpSection(Resource.Id.ExploreSuggestedPages, ViewModel.SuggestedPagesTitle, x => x.ShowMoreSuggestedPages,
                () => ViewModel.IsSuggestedPagesVisible,
                TextRows(ViewModel.SuggestedPages.Items, x => x.Name, ViewModel.NavigateToSuggestedPages));

            // People you may know passes no see-more command, so SetUpSection hides its button.
            SetUpSection(Resource.Id.ExplorePeopleYouMayKnow, ViewModel.PeopleYouMayKnowTitle, null,
                () => ViewModel.IsSuggestedPeopleVisible,
                TextRows(ViewModel.SuggestedPeople.Items, x => x.DisplayName, ViewModel.NavigateToPeopleYouMayKnow));

            SetUpSection(Resource.Id.ExploreWhatsOn, ViewModel.WhatsOnTitle, x => x.ShowMoreWhatsOn,
                () => ViewModel.IsWhatsOnVisible,
                TextRows(ViewModel.WhatsOn.Items, x => x.Title, ViewModel.NavigateToEvent));

            SetUpSection(Resource.Id.ExploreThingsToDo, ViewModel.ThingsToDoTitle, x => x.ShowMoreThingsToDo,
                () => ViewModel.IsThingsToDoVisible,
                TextRows(ViewModel.ThingsToDo.Items, x => x.Title, ViewModel.NavigateToThingToDo));

            SetUpSection(Resource.Id.ExploreBenefits, ViewModel.BenefitsTitle, x => x.ShowMoreBenefits,
                () => ViewModel.IsBenefitsVisible,
                TextRows(ViewModel.Benefits.Items, x => x.Name, ViewModel.NavigateToBenefit));

            RefreshLayout.Refresh += (s, e) => ViewModel.ExecuteRefreshCommand();
            this.WhenAnyValue(x => x.ViewModel.IsBusy)
                .Subscribe(busy => RefreshLayout.Refreshing = busy);

            return _view;
        }

        /// <summary>
        /// Each row holder reports the tapped position. The bounds check drops positions outside
        /// the current list, such as a negative one or one past a list that has since shrunk. The
        /// bind callback sets the row's text from the item through the text function, e.g. x =&gt;
        /// x.Title for events.
        /// </summary>
        private TabListAdapter<T> TextRows<T>(IReadOnlyList<T> items, Func<T, string> text, Action<T> open) where T : class
        {
            return new TabListAdapter<T>(items, Resource.Layout.simple_text_list_tile,
                view => new TextRowHolder(view, position =>
                {
                    if (position >= 0 && position < items.Count)
                        open(items[position]);
                }),
                (holder, item, position) => ((TextRowHolder)holder).Text.Text = text(item));
        }

        /// <summary>
        /// A section (explore_section: title, list, "see more" button) in its container; it shows
        /// while its items say so, which changes as the lists load.
        /// </summary>
        private void SetUpSection(int containerId, string title,
            Expression<Func<ExploreViewModel, ReactiveCommand<Unit, Unit>>> showMore,
            Func<bool> isVisible, RecyclerView.Adapter adapter)
        {
            // The section is inflated into the container given by containerId, so each of the six
            // sections keeps its own place in fragment_explore.
            var container = _view.FindViewById<LinearLayout>(containerId);
            var section = LayoutInflater.Inflate(Resource.Layout.explore_section, container, false);
            container.AddView(section);

            section.FindViewById<TextView>(Resource.Id.ExploreSectionTitle).Text = title;

            var list = section.FindViewById<RecyclerView>(Resource.Id.ExploreSectionList);
            list.SetLayoutManager(new LinearLayoutManager(Context));
            list.SetAdapter(adapter);

            var showMoreButton = section.FindViewById<Button>(Resource.Id.ExploreSectionShowMore);
            showMoreButton.Text = AppResources.SeeMore;
            if (showMore == null)
            {
                showMoreButton.Visibility = ViewStates.Gone;
            }
            else
            {
                // The command is read from the current ViewModel once, at setup. Execute is
                // subscribed with empty handlers, so an error from the command ends that run
                // without being thrown out of the click handler.
                var command = showMore.Compile()(ViewModel);
                showMoreButton.Click += (s, e) => command.Execute().Subscribe(_ => { }, _ => { });
            }

            // Update calls isVisible each time, so it reflects the view model's current flags.
            // WhenAnyValue also sends IsBusy's current value at once, which sets the first
            // visibility before any list change.
            void Update() => container.Visibility = isVisible().ToVisibility();
            adapter.RegisterAdapterDataObserver(new ChangeObserver(Update));
            this.WhenAnyValue(x => x.ViewModel.IsBusy).Subscribe(_ => Update());
        }

        private sealed class ChangeObserver : RecyclerView.AdapterDataObserver
        {
            private readonly Action _changed;

            public ChangeObserver(Action changed)
            {
                _changed = changed;
            }

            /// <summary>
            /// Only the whole-list OnChanged notification reaches Update. Item-range notifications
            /// do nothing in this observer.
            /// </summary>
            public override void OnChanged() => _changed();
        }
    }
}
