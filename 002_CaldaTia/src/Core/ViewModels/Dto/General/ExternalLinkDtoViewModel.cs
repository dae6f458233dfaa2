/*
 * Wraps one configured link for display and opens it on demand. The target is either the stored
 * URL or a URL the API builds from a type and parameters when the link is clicked. The command
 * argument is a title, used only when the content opens inside the app.
 */
using ReactiveUI;
using System.Reactive;
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.General;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Helper;

namespace CaldaTia.Core.ViewModels.Dto.General
{
	public class ExternalLinkDtoViewModel : ReactiveObject
	{
        public string Feature { get; }

        public string DisplayLabel { get; }

        public string URL { get; }

        public string Type { get; }

        public string Parameters { get; }

        public bool ShowAsExternalContent { get; set; }

        /// <summary>
        /// A link is usable with a URL alone, or, without one, with both a type and parameters. An
        /// empty URL with Type set but empty Parameters is invalid.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(URL) || (!string.IsNullOrEmpty(Type) && !string.IsNullOrEmpty(Parameters));

        public ReactiveCommand<string, Unit> NavigateToLinkCommand { get; }

        public ExternalLinkDtoViewModel(ExternalLinkDTO l)
        {
            Feature = l.Feature;
            DisplayLabel = l.DisplayLabel;
            URL = l.URL;
            Type = l.ParsedType;
            Parameters = l.ParsedParameters;
            ShowAsExternalContent = l.UseExternal;

            NavigateToLinkCommand = ReactiveCommand.CreateFromTask<string>(NavigateToLink);
        }

        /// <summary>
        /// Returns null for a null model, so optional links can be mapped without a separate check.
        /// </summary>
        public static ExternalLinkDtoViewModel Create(ExternalLinkDTO l)
        {
            if (l is null)
            {
                return null;
            }
            else
            {
                return new ExternalLinkDtoViewModel(l);
            }
        }

        private async Task<Unit> NavigateToLink(string title)
        {
            var url = URL;
            if (string.IsNullOrEmpty(url))
            {
                // Only when no URL is stored is the API asked to build one from Type and
                // Parameters.
                url = await AppEnvironment.Current.TorrarelApi.GetExternalLinkUrl(Type, Parameters);
            }
            url = UrlHelper.GetDecodedUrlResponse(url);

            // ShowAsExternalContent is settable, so its value at click time decides between the
            // in-app view, which receives the title, and the external opener.
            if (!ShowAsExternalContent)
            {
                AppEnvironment.Current.NavigationService.OpenInternalContent(url, title);
            }
            else
            {
                await AppEnvironment.Current.NavigationService.OpenExternalContentAsync(url);
            }
            return Unit.Default;
        }
    }
}
