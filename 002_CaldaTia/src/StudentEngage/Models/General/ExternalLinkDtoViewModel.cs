/*
 * View model for an external link given either as a direct URL or as a type plus parameters that
 * the API turns into a URL. IsValid is true when either form is present. The navigate command
 * resolves the URL, decodes it with UrlHelper and opens it as internal content under the title
 * passed in.
 */
using ReactiveUI;
using System;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Helper;

namespace StudentEngage.Models.General
{
    public class ExternalLinkDtoViewModel : ReactiveObject
    {
        public string Feature { get;}
        public string DisplayLabel { get;}
        public string URL { get;}
        public string Type { get; }
        public string Parameters { get; }
        public bool IsValid =>
            !string.IsNullOrEmpty(URL) ||
            (!string.IsNullOrEmpty(Type) &&
            !string.IsNullOrEmpty(Parameters));

        /// <summary>
        /// The getter builds a new command on every read, so two reads give two distinct instances.
        /// </summary>
        public ReactiveCommand<string, System.Reactive.Unit> NavigateToLinkCommand
        {
            get => CheckedCommand.CreateFromTask<string, System.Reactive.Unit>(NavigateToLink);
        }

        public ExternalLinkDtoViewModel(ExternalLinkDTO l)
        {
            Feature = l.Feature;
            DisplayLabel = l.DisplayLabel;
            URL = l.URL;
            Type = l.Type;
            Parameters = l.Parameters;
        }

        /// <summary>
        /// Returns null for a null DTO instead of throwing, so callers can map optional links.
        /// </summary>
        public static ExternalLinkDtoViewModel Create(ExternalLinkDTO l)
        {
            if (l == null)
            {
                return null;
            }

            return new ExternalLinkDtoViewModel(l);
        }

        /// <summary>
        /// A non-empty URL is used directly; only an empty or null URL triggers the API lookup with
        /// Type and Parameters. For example, with URL empty and Type and Parameters set, the
        /// fetched URL is decoded and then opened.
        /// </summary>
        private async Task<System.Reactive.Unit> NavigateToLink(string title)
        {
            string finalUrl = URL;

            if (string.IsNullOrEmpty(finalUrl))
            {
                finalUrl = await AppEnvironment.Current.TorrarelApi.GetExternalLinkUrl(Type, Parameters);
            }

            finalUrl = UrlHelper.GetDecodedUrlResponse(finalUrl);

            AppEnvironment.Current.NavigationService.OpenInternalContent(finalUrl, title);
            return System.Reactive.Unit.Default;
        }       
    }
}
