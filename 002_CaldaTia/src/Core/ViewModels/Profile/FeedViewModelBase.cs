/*
 * Abstract base for feed screens that show posts newest first. Subclasses supply LoadItems, the
 * PostType filter and the action-button behaviour. The constructor sets up the list, keyed by post
 * type and id and sorted by Timestamp descending. It also subscribes to message-bus events for
 * removed posts, comment counts and like status, and each event is routed to the matching loaded
 * post's Update. A full load resets the page number before calling LoadItems, while loading more
 * calls it directly, and Dispose ends the event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.Feed;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Profile
{
    public abstract class FeedViewModelBase : PagedListViewModelBase<FeedPostDtoViewModel, FeedPostDTO>
    {
        private readonly IDisposable _messageBusSubscription;

        protected FeedViewModelBase()
        {
            NumberOfRows = 20;
            // The key joins type and id, so a post of type A with id 12 and one of type B with id
            // 12 stay separate items. The converter reads IsGroupOrPostAdmin and IsReadOnly when
            // each item is converted, so changing them later does not reach posts already in the
            // list.
            SetUpDynamicData(identifier: x => $"{x.PostType}-{x.FeedPostId}", converter: y => new FeedPostDtoViewModel(y, IsGroupOrPostAdmin, IsReadOnly, this), comparer: SortExpressionComparer<FeedPostDtoViewModel>.Descending(v => v.Timestamp));
            SearchCommand = CreateNavigationCommand(AppPage.Search, new SearchNavigationParameter { SearchType = SearchType.All });
            ActionButtonCommand = CheckedCommand.CreateFromTask(ActionButtonClicked);

            // The three subscriptions are grouped in one CompositeDisposable so Dispose releases
            // them together.
            _messageBusSubscription = new CompositeDisposable(
                MessageBus.Current.Listen<FeedPostRemovedMessageBusEvent>().Subscribe(HandleFeedPostEvent),
                MessageBus.Current.Listen<FeedPostCommentCountMessageBusEvent>().Subscribe(HandleFeedPostEvent),
                MessageBus.Current.Listen<FeedPostLikeStatusMessageBusEvent>().Subscribe(HandleFeedPostEvent));
        }

        /// <summary>
        /// When null, HandleFeedPostEvent applies events of every post type; otherwise events of
        /// other types are dropped.
        /// </summary>
        protected abstract PostType? PostType { get; }

        protected abstract Task ActionButtonClicked();

        protected abstract Task<List<FeedPostDTO>> LoadItems();

        public string AboutText => AppResources.AboutInCaps;

        public string PostsText => AppResources.PostsInCapital;

        public ReactiveCommand<Unit, Unit> SearchCommand { get; }

        public ReactiveCommand<Unit, Unit> ActionButtonCommand { get; }

        public ReactiveCommand<Unit, Unit> SwitchTabCommand { get; set; }

        protected bool IsGroupOrPostAdmin { get; set; }

        protected bool IsReadOnly { get; set; }

        public bool SuppressRefresh { get; set; }

        public string FeedName { get; set; }

        private void HandleFeedPostEvent(FeedPostMessageBusEventBase postMessage)
        {
            if (PostType != null && postMessage.PostType != PostType)
            {
                return;
            }

            // Matches on both id and type, as the list key does; if no loaded post matches, the
            // event is ignored.
            var currentPost = Items.FirstOrDefault(x => x.FeedPostId == postMessage.Id && x.PostType == postMessage.PostType);
            currentPost?.Update(postMessage);
        }

        protected override async Task<IEnumerable<FeedPostDTO>> GetItemsAsync(CancellationToken ct)
        {
            // A full reload starts from the first page; GetMoreItems skips this reset and
            // otherwise does the same call.
            ResetPageNumber();
            return await LoadItems();
        }

        protected override async Task<IEnumerable<FeedPostDTO>> GetMoreItems(CancellationToken ct)
        {
            return await LoadItems();
        }

        /// <summary>
        /// Virtual so subclasses can release their own resources as well as the message-bus
        /// subscriptions.
        /// </summary>
        public virtual void Dispose()
        {
            _messageBusSubscription?.Dispose();
        }
    }
}
