using System;
using System.Reactive;
using System.Threading.Tasks;
using ReactiveUI;
using StudentEngage.Models;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Helper;
using CaldaTia.Core.ViewModels.Base;

namespace CaldaTia.Core.ViewModels.Dto.Home
{
    /// <summary>
    /// A home, support or portal tile that opens a feature. Type says how: URL opens Value inside
    /// the app, External opens it outside the app, Internal opens the app page Value names. When
    /// Value is empty the address is asked of the API from ResourceType and Parameters.
    /// </summary>
    public class FeatureLinkDtoViewModel : MappedViewModel<FeatureLinkDtoViewModel, FeatureLink>
    {
        public string IconId { get; }

        public string Title { get; }

        public LinkType Type { get; }

        public string Value { get; }

        public string Parameters { get; }

        public string ResourceType { get; }

        public ReactiveCommand<Unit, Unit> NavigateToLinkCommand { get; }

        public FeatureLinkDtoViewModel(FeatureLink f)
        {
            IconId = f.IconId;
            Title = f.Title;
            Type = f.Type;
            Value = f.Value;
            Parameters = f.Parameters;
            ResourceType = f.ResourceType;

            NavigateToLinkCommand = ReactiveCommand.CreateFromTask(NavigateToLink);
        }

        /// <summary>
        /// Null for a null DTO, so a missing link hides its tile.
        /// </summary>
        public static FeatureLinkDtoViewModel CreateFromDto(FeatureLink f)
        {
            return f is null ? null : new FeatureLinkDtoViewModel(f);
        }

        private async Task NavigateToLink()
        {
            if (Type == LinkType.Internal)
            {
                // An internal link names its page; an unknown name opens nothing.
                if (Enum.TryParse<AppPage>(Value, true, out var page))
                {
                    NavigationService.NavigateTo(page);
                }

                return;
            }

            var url = Value;
            if (string.IsNullOrEmpty(url))
            {
                url = await AppEnvironment.Current.TorrarelApi.GetExternalLinkUrl(ResourceType, Parameters);
            }

            url = UrlHelper.GetDecodedUrlResponse(url);

            if (Type == LinkType.External)
            {
                await NavigationService.OpenExternalContentAsync(url);
            }
            else
            {
                NavigationService.OpenInternalContent(url, Title);
            }
        }
    }
}
