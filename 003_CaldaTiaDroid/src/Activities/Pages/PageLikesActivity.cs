/*
 * Creates the PageLikesViewModel and lets it read the Intent's navigation parameter before
 * OnCreateUserList, so the shared user-list setup starts with the page already identified.
 */
using Android.App;
using Android.Content.PM;
using CaldaTia.Core.ViewModels.Pages;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;

namespace CaldaTia.Droid.Activities.Pages
{
    /// <summary>Who follows a page (AppPage.PageLikes); a row opens the person's profile.</summary>
    [Activity(Label = "Page likes", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PageLikesActivity : UserListActivityBase<PageLikesViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            ViewModel = new PageLikesViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));
            OnCreateUserList(savedInstanceState);
        }
    }
}
