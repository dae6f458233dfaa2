namespace CaldaTia.Core.ViewModels.Events
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using ReactiveUI.Legacy;

    using static ZalvoVik.Domain.Contracts.Enumerations;

    using CaldaTia.Core.Environment;
    using CaldaTia.Core.NavigationParameters;
    using CaldaTia.Core.Localisation;
    using CaldaTia.Core.ViewModels.Base;

    using StudentEngage.Models.General;
    using StudentEngage.Models.MobileApi;

    using CaldaTia.Localization.Resources;
    using ApiLike = StudentEngage.Models.General.ApiLike;

    /// <summary>
    /// Likes View Model
    /// </summary>
    public class LikesViewModel : PagedListViewModelBase<ApiLikeDtoViewModel, ApiLike>
    {
        #region Properties

        /// <summary>
        /// Gets or sets NavigationParameter
        /// </summary>
        public LikesNavigationParameter NavigationParameter { get; private set; }

        /// <summary>
        /// Gets EmptyViewTitle
        /// </summary>
        public override string EmptyViewTitle => Lang.Get(Strings.NoLikes);

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public LikesViewModel()
        {
            this.ToolBarTitle = Lang.Get(Strings.Likes);
            this.TopLeftButtonState = TopLeftButtonState.Back;
            // Page size for each request; SetupLoadMore is given each page's count.
            this.NumberOfRows = 100;
            this.Items = this.InternalItems.CreateDerivedCollection(x => new ApiLikeDtoViewModel(x));
        }

        #region Methods

        /// <summary>
        /// Read NavigationParameter
        /// </summary>
        /// <param name="parameterStore">
        /// The parameter store.
        /// </param>
        public void ReadNavigationParameter(INavigationParameterStore parameterStore)
        {
            this.NavigationParameter = parameterStore.Get<LikesNavigationParameter>();
        }

        /// <summary>
        /// Called to download data and return the contents in the form of an <see cref="IEnumerable{T}"/>.
        /// </summary>
        /// <param name="ct">A cancellation token that can be used to cancel the request.</param>
        /// <returns>The download task.</returns>
        protected override async Task<IEnumerable<ApiLike>> GetItems(CancellationToken ct)
        {
            // First load and later pages share Load; PageNumber decides which page is fetched.
            return await this.Load();
        }

        /// <summary>
        /// Called to download data and return the contents in the form of an <see cref="IEnumerable{T}"/>.
        /// </summary>
        /// <param name="ct">A cancellation token that can be used to cancel the request.</param>
        /// <returns>The download task.</returns>
        protected override async Task<IEnumerable<ApiLike>> GetMoreItems(CancellationToken ct)
        {
            return await this.Load();
        }

        #endregion

        #region Private Methods

        private async Task<IEnumerable<ApiLike>> Load()
        {
            // Any post type other than NewsFeed is treated as an event post.
            var postType = this.NavigationParameter.PostType == PostType.NewsFeed ? LikesPostType.NewsFeedPost : LikesPostType.EventPost;

            var items = await AppEnvironment.Current.TorrarelApiV2.GetViewableLikes(this.NavigationParameter.PostId, postType, PageNumber, NumberOfRows);
            // Both flags are reset on every page so a restricted state from an earlier load does
            // not carry over.
            OnlyRestrictedItems = false;
            IsZeroStateViewVisible = false;
            // A single item flagged OnlyUnviewableItems marks that likes exist but none may be
            // shown; it is swapped for an empty list and the zero state is shown flagged as
            // restricted.
            if (items.Count() == 1 && items.ToList()[0].OnlyUnviewableItems)
            {
                items = new List<ApiLike>();
                OnlyRestrictedItems = true;
                IsZeroStateViewVisible = true;
            }

            // Runs after the restricted swap, so a restricted result counts as zero items.
            SetupLoadMore(items.Count());

            return items;
        }

        #endregion
    }
}
