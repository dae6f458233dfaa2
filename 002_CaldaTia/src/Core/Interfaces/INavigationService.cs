/*
 * Navigation contract for app pages: opening pages with an optional parameter, opening them for a
 * result under a request code, and finishing with a result. It has shortcuts for profiles, page
 * details and a full-screen image gallery that starts at a given index. It can abort a unit of
 * work from an exception or from a title and message, optionally completely. It also opens
 * internal content, local files, external content, end-session URLs and image cropping.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CaldaTia.Core.Interfaces
{
    public interface INavigationService
    {
        void FinishCurrentAppPage();

        void NavigateTo(AppPage page, object parameter = null);

        void NavigateToWithResult(AppPage page, int requestCode, object parameter = null);

        void SetResultAndFinish(AppPage currentPage, object parameter);

        void NavigateToProfile(int profileId, string displayName = null, string imageUrl = null);

        void NavigateToPageDetails(int pageId);
        
        void FinishCurrentAppPageAndNavigateToPageDetails(int pageId);
        
        void ShowFullScreenImageGallery(IEnumerable<String> imageUrls, int startImageIndex);

        Task AbortUnitOfWork(System.Exception exception = null, bool completeAbort = false);

        Task AbortUnitOfWork(string title, string message, bool completeAbort = false);

        void OpenInternalContent(string url, string title);

        void OpenLocalFile(string filePath, string title);

        Task OpenExternalContentAsync(string url);

        void NavigateToEndSessionUrl(string url);
        
        void NavigateToCropImageForResult(string url);
    }
}
