/*
 * Backs the in-app browser screen, filled from a navigation parameter.
 */
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;

namespace CaldaTia.Core.ViewModels
{
    public class BrowserViewModel : ViewModelBase
    {
        const string SCHEMA_HTTP = "http://";
        const string SCHEMA_HTTPS = "https://";

        [ReactiveUI.Fody.Helpers.ReactiveAttribute]
        public string Url { private get; set; }

        [ReactiveUI.Fody.Helpers.ReactiveAttribute]
        public string Title { get; set; }

        [ReactiveUI.Fody.Helpers.ReactiveAttribute]
        public string LocalFilePath { get; set; }

        public string SafeUrl
        {
            get
            {
                var url = Url;
                if (!string.IsNullOrEmpty(url) && !url.ToLower().StartsWith(SCHEMA_HTTP) && !url.ToLower().StartsWith(SCHEMA_HTTPS))
                {
                    url = SCHEMA_HTTP + url.TrimStart('/');
                }
                return url;
            }
        }

        public BrowserViewModel()
        {
            TopLeftButtonState = Base.TopLeftButtonState.Back;
        }

        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var parms = store.Get<BrowserNavigationParameter>();
            // Empty values leave any earlier Url and LocalFilePath untouched, but Title is always
            // overwritten, even with null.
            if (!string.IsNullOrEmpty(parms.Url))
            {
                Url = parms.Url;
            }
            if (!string.IsNullOrEmpty(parms.LocalFilePath))
            {
                LocalFilePath = parms.LocalFilePath;
            }
            Title = parms.Title;
            ToolBarTitle = Title;
        }
    }
}
