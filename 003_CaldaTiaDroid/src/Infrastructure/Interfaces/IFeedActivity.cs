/*
 * Feed host operations: inflate layouts, open a file by URL and name, and take a web view.
 */
using Android.Views;
using Android.Webkit;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IFeedActivity : ILayoutInflater
    {
        void GoToViewFile(string fileUrl, string fileName);
        void AssignWebView(WebView webView);
    }
}
