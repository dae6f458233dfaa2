/*
 * Loads the users who liked a post or a comment, one page per call, and shows them as a list.
 * ReadNavigationParameter must run before loading, because Load reads the post id and type from
 * the stored parameter. The first page and each further page both go through Load, which turns a
 * lone "only unviewable" marker item into an empty restricted result. On iOS each page's user
 * image files are also fetched and kept.
 */
using DynamicData;
using Microsoft.Maui.Devices;
using ReactiveUI;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Likes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Helper;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.General;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels
{
    public class LikesViewModel : PagedListViewModelBase<ApiLikeDtoViewModel, ApiLikeDTO>
    {

        public LikesNavigationParameter NavigationParameter { get; private set; }

        public override string EmptyViewTitle => AppResources.NoLikes;

        /// <summary>
        /// Image file entries keyed by int, gathered on iOS only; this class only appends to it, so
        /// it grows with each page loaded.
        /// </summary>
        public List<KeyValuePair<int, string>> _userImageFileNames = new List<KeyValuePair<int, string>>();

        public LikesViewModel()
        {
            ToolBarTitle = AppResources.Likes;
            TopLeftButtonState = TopLeftButtonState.Back;
            NumberOfRows = 100;
            // Items are keyed by UserId as a string, and each DTO is wrapped in an
            // ApiLikeDtoViewModel.
            SetUpDynamicData(x => x.UserId.ToString(), y => new ApiLikeDtoViewModel(y));
        }

        public void ReadNavigationParameter(INavigationParameterStore parameterStore)
        {
            NavigationParameter = parameterStore.Get<LikesNavigationParameter>();
        }

        protected override async Task<IEnumerable<ApiLikeDTO>> GetItemsAsync(CancellationToken ct)
        {
            return await Load();
        }

        protected override async Task<IEnumerable<ApiLikeDTO>> GetMoreItems(CancellationToken ct)
        {
            return await Load();
        }

        private async Task<IEnumerable<ApiLikeDTO>> Load()
        {
            // Any post type other than Comment is queried as a Post.
            var type = NavigationParameter.PostType == PostType.Comment ? LikesPostType.Comment : LikesPostType.Post;

            var result = await AppEnvironment.Current.TorrarelApiV2.GetViewableLikes(NavigationParameter.PostId, type, PageNumber, NumberOfRows);

            // Both flags are reset on every load so a restricted result from an earlier call does
            // not stay visible.
            OnlyRestrictedItems = false;
            IsZeroStateViewVisible = false;

            // A single item flagged OnlyUnviewableItems is a marker, not a like: it becomes an
            // empty list and the zero state is shown, so the count passed on below is 0.
            if (result.Count() == 1 && result.ToList()[0].OnlyUnviewableItems is true) 
            {
                result = new List<ApiLikeDTO>();
                OnlyRestrictedItems = true;
                IsZeroStateViewVisible = true;
            }
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                var array = result.ToList();
                var partialArray = await TorrarelImageHelper.FetchUserImageFilesAsync(array);

                _userImageFileNames.AddRange(partialArray);
            }
            
            SetupLoadMore(result.Count());

            return result;
        }
    }
}
