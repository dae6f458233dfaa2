using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Plugin.CurrentActivity;
using StudentEngage.Models;
using CaldaTia.Core;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Helper;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Droid.Activities;
using CaldaTia.Droid.Activities.Events;
using CaldaTia.Droid.Activities.Groups;
using CaldaTia.Droid.Activities.Institutions;
using CaldaTia.Droid.Activities.Intro;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Activities.Settings;
using CaldaTia.Droid.Activities.Profile;
using CaldaTia.Droid.Activities.Posts;
using CaldaTia.Droid.Activities.Messages;
using CaldaTia.Droid.Activities.Pages;
using CaldaTia.Droid.Activities.SignIn;
using CaldaTia.Droid.Activities.Search;
using CaldaTia.Droid.Activities.Support;
using CaldaTia.Droid.Activities.UserTasks;
using CaldaTia.Droid.Activities.Viewers;
using CaldaTia.Droid.Infrastructure;
using Uri = Android.Net.Uri;
using CaldaTia.Droid.Activities.StudentView;
using CaldaTia.Droid.Activities.Applications;

namespace CaldaTia.Droid.Platform
{
    /// <summary>
    /// Android navigation: each AppPage is an activity, started from the activity on top with its
    /// navigation parameter in the intent (NavigationParameterStore). Results go back to the
    /// activity that asked for them (OnActivityResult, the parameter in the result intent). Web
    /// content and files open in the phone's other apps. Everything runs on the main thread.
    /// </summary>
    public class NavigationService : INavigationService
    {
        /// <summary>The screens this app has. A page missing here has no screen on Android yet.</summary>
        private static readonly Dictionary<AppPage, Type> Activities = new Dictionary<AppPage, Type>
        {
            { AppPage.LoadInstitutions, typeof(LoadInstitutionsActivity) },
            { AppPage.SelectInstitute, typeof(SelectInstituteActivity) },
            { AppPage.Login, typeof(LoginActivity) },
            { AppPage.TermsAndCondition, typeof(AcceptPolicyActivity) },
            { AppPage.SetPassword, typeof(ResetPasswordActivity) },
            { AppPage.Home, typeof(MainActivity) },
            { AppPage.Groups, typeof(GroupsActivity) },
            { AppPage.GroupMuteSettings, typeof(GroupMuteSettingsActivity) },
            { AppPage.SearchGroupMembers, typeof(SearchGroupPeopleActivity) },
            { AppPage.Benefits, typeof(BenefitsActivity) },
            { AppPage.FAQCategories, typeof(FAQsCategoryActivity) },
            { AppPage.FAQuestions, typeof(FAQQuestionsActivity) },
            { AppPage.FAQDetail, typeof(FAQDetailActivity) },
            { AppPage.LogEnquiry, typeof(LogEnquiryActivity) },
            { AppPage.SelectEnquiryCategory, typeof(SelectEnquiryCategoryActivity) },
            { AppPage.Events, typeof(EventsActivity) },
            { AppPage.EventDetails, typeof(EventDetailsActivity) },
            { AppPage.EventAttendees, typeof(EventAttendeesActivity) },
            { AppPage.ThingsToDo, typeof(ThingsToDoActivity) },
            { AppPage.ThingToDoDetails, typeof(ThingToDoDetailsActivity) },
            { AppPage.BenefitDetails, typeof(BenefitDetailsActivity) },
            { AppPage.Search, typeof(SearchActivity) },
            { AppPage.LoginOpenId, typeof(LoginOpenIdActivity) },
            { AppPage.LanguageChoiceLogin, typeof(LanguageChoiceActivity) },
            { AppPage.IntroScreen, typeof(IntroActivity) },
            { AppPage.Settings, typeof(SettingsActivity) },
            { AppPage.Policies, typeof(PoliciesActivity) },
            { AppPage.PolicyDetail, typeof(PolicyDetailActivity) },
            { AppPage.Profile, typeof(ProfileActivity) },
            { AppPage.Connections, typeof(ConnectionsActivity) },
            { AppPage.GroupFeed, typeof(GroupFeedActivity) },
            { AppPage.GroupMenu, typeof(GroupMenuActivity) },
            { AppPage.ViewGroupMembers, typeof(GroupMembersActivity) },
            { AppPage.GroupFiles, typeof(GroupFilesActivity) },
            { AppPage.GroupImages, typeof(GroupImagesActivity) },
            { AppPage.UpdateGroup, typeof(CreateOrUpdateGroupActivity) },
            { AppPage.EditGroupInformation, typeof(EditGroupInformationActivity) },
            { AppPage.NewPost, typeof(NewPostActivity) },
            { AppPage.ViewPost, typeof(PostDetailsActivity) },
            { AppPage.Likes, typeof(LikesActivity) },
            { AppPage.Report, typeof(ReportActivity) },
            { AppPage.Timetable, typeof(TimeTableActivity) },
            { AppPage.TimetableDetails, typeof(TimeTableActivity) },
            { AppPage.StudyRoute, typeof(StudyRouteActivity) },
            { AppPage.StudyGoals, typeof(StudyGoalsActivity) },
            { AppPage.Exams, typeof(ExamsActivity) },
            { AppPage.Enquiries, typeof(EnquiriesActivity) },
            { AppPage.Application, typeof(ApplicationActivity) },
            { AppPage.Applications, typeof(ApplicationActivity) },
            { AppPage.SupportHub, typeof(SupportActivity) },
            { AppPage.SupportEnquiries, typeof(SupportEnquiriesActivity) },
            { AppPage.SupportEnquiryDetails, typeof(SupportEnquiryActivity) },
            { AppPage.InstantMessageThread, typeof(InstantMessageThreadActivity) },
            { AppPage.InstantMessageThreadParticipants, typeof(MessageThreadParticipantsActivity) },
            { AppPage.NewMessage, typeof(NewMessageActivity) },
            { AppPage.Pages, typeof(PagesActivity) },
            { AppPage.PageDetails, typeof(PageDetailsActivity) },
            { AppPage.PageLikes, typeof(PageLikesActivity) },
            { AppPage.UpdatePage, typeof(UpdatePageActivity) },
            { AppPage.PagePostPublish, typeof(PagePostPublishActivity) },
            { AppPage.AddPageAdmin, typeof(AddPageAdminsActivity) },
            { AppPage.UserTaskBoard, typeof(UserTaskBoardActivity) },
            { AppPage.EditTaskList, typeof(EditTaskListActivity) },
            { AppPage.EditTaskMenu, typeof(UserTaskEditMenuActivity) },
            { AppPage.ViewTaskMembers, typeof(ViewTaskMembersActivity) },
            { AppPage.AddTaskMembers, typeof(AddTaskMembersActivity) },
            { AppPage.RemoveTaskMembers, typeof(RemoveTaskMembersActivity) },
            { AppPage.Tasks, typeof(TasksActivity) },
        };

        /// <summary>
        /// The sign-in steps answer the login screen that opens them: they start for a result whose
        /// request code is the page.
        /// </summary>
        private static readonly HashSet<AppPage> PagesAnsweringTheirCaller = new HashSet<AppPage>
        {
            AppPage.TermsAndCondition,
            AppPage.SetPassword,
        };

        /// <summary>The request code of the end-session page; MainActivity (or LoadInstitutionsActivity, for a session refused at start) completes the logout when it returns.</summary>
        private const int EndSessionRequestCode = 0;

        private static Activity CurrentActivity => CrossCurrentActivity.Current.Activity;

        /// <summary>The activity of a page, or null when the page has no screen on Android yet.</summary>
        public static Type ActivityOf(AppPage page) => Activities.TryGetValue(page, out var type) ? type : null;

        private static AppEnvironment Environment => AppEnvironment.Current;

        public void NavigateTo(AppPage page, object parameter = null)
        {
            RunOnMainThread(() => Start(page, parameter, null));
        }

        public void NavigateToWithResult(AppPage page, int requestCode, object parameter = null)
        {
            RunOnMainThread(() => Start(page, parameter, requestCode));
        }

        public void SetResultAndFinish(AppPage currentPage, object parameter)
        {
            RunOnMainThread(() =>
            {
                var activity = CurrentActivity;
                if (activity == null)
                    return;

                var data = new Intent();
                new NavigationParameterStore(data).Put(parameter as INavigationParameter);
                activity.SetResult(Result.Ok, data);
                activity.Finish();
            });
        }

        public void FinishCurrentAppPage()
        {
            RunOnMainThread(() => CurrentActivity?.Finish());
        }

        public void NavigateToProfile(int profileId, string displayName = null, string imageUrl = null)
        {
            NavigateTo(AppPage.Profile, new ProfileNavigationParameter { ProfileId = profileId, DisplayName = displayName, ImageUrl = imageUrl });
        }

        public void NavigateToPageDetails(int pageId)
        {
            NavigateTo(AppPage.PageDetails, new PageDetailsNavigationParameter { PageId = pageId });
        }

        public void FinishCurrentAppPageAndNavigateToPageDetails(int pageId)
        {
            FinishCurrentAppPage();
            NavigateToPageDetails(pageId);
        }

        public void ShowFullScreenImageGallery(IEnumerable<string> imageUrls, int startImageIndex)
        {
            StartViewer(typeof(FullScreenGalleryActivity), new FullScreenGalleryNavigationParameter { ImageUrls = imageUrls?.ToList(), StartImageIndex = startImageIndex });
        }

        /// <summary>
        /// The error is shown as every failed server call shows it, then the screen closes; a
        /// complete abort also leaves the screens opened from the main screen.
        /// </summary>
        public async Task AbortUnitOfWork(Exception exception = null, bool completeAbort = false)
        {
            if (exception != null)
            {
                await GlobalErrorHandler.ShowErrorAsync(exception);
            }

            Abort(completeAbort);
        }

        public async Task AbortUnitOfWork(string title, string message, bool completeAbort = false)
        {
            await Environment.DialogService.ShowOk(title, message);
            Abort(completeAbort);
        }

        public void OpenInternalContent(string url, string title)
        {
            if (!string.IsNullOrEmpty(url))
                StartViewer(typeof(BrowserActivity), new BrowserNavigationParameter { Url = url, Title = title });
        }

        public void OpenLocalFile(string filePath, string title)
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            RunOnMainThread(() => StartOther(new Intent(Intent.ActionView).SetData(Uri.FromFile(new Java.IO.File(filePath))), null));
        }

        public Task OpenExternalContentAsync(string url)
        {
            OpenInOtherApp(url, null);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The identity provider's end-session page opens in the browser; when it returns,
        /// MainActivity or LoadInstitutionsActivity (request code 0) completes the logout.
        /// </summary>
        public void NavigateToEndSessionUrl(string url)
        {
            OpenInOtherApp(url, EndSessionRequestCode);
        }

        /// <summary>The crop screen answers the screen that opens it (RequestCodes.CropProfilePhoto) with the photo's file.</summary>
        public void NavigateToCropImageForResult(string url)
        {
            RunOnMainThread(() => StartOther(new Intent((Context)CurrentActivity ?? Application.Context, typeof(CropImageActivity))
                .PutExtra(CropImageActivity.ImageUrlExtra, url), (int)RequestCodes.CropProfilePhoto));
        }

        private static void Start(AppPage page, object parameter, int? requestCode)
        {
            // A page post has its own screen; other posts open where ViewPost leads.
            var activityType = page == AppPage.ViewPost && parameter is PostNavigationParameter { PostType: PostType.Page or PostType.PagePost } ? typeof(PagePostActivity) : null;
            if (activityType == null && !Activities.TryGetValue(page, out activityType))
            {
                Dbg.Write($"NavigationService: no screen for {page}");
                return;
            }

            // The main screen needs the signed-in user's view models. A session resumed at start
            // has none yet: the first-screen routine makes and preloads them, then comes back here.
            if (page == AppPage.Home && Environment.ViewModelLocator.MainViewModel == null)
            {
                _ = Environment.NavigateToFirstScreen();
                return;
            }

            if (requestCode == null && PagesAnsweringTheirCaller.Contains(page))
            {
                requestCode = (int)page;
            }

            var intent = new Intent((Context)CurrentActivity ?? Application.Context, activityType);
            new NavigationParameterStore(intent).Put(parameter as INavigationParameter);

            // Signing in and signing out start a new task: back then leaves the app instead of
            // returning to the screens of the other session state.
            if (page == AppPage.Home || page == AppPage.IntroScreen || (page == AppPage.Login && parameter == null))
            {
                intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            }

            StartOther(intent, requestCode);
        }

        private static void StartOther(Intent intent, int? requestCode)
        {
            var from = CurrentActivity;
            if (from == null)
            {
                intent.AddFlags(ActivityFlags.NewTask);
                Application.Context.StartActivity(intent);
            }
            else if (requestCode.HasValue)
            {
                from.StartActivityForResult(intent, requestCode.Value);
            }
            else
            {
                from.StartActivity(intent);
            }
        }

        /// <summary>The viewers (browser, gallery) have no AppPage: they start by their activity.</summary>
        private static void StartViewer(Type activityType, INavigationParameter parameter)
        {
            RunOnMainThread(() =>
            {
                var intent = new Intent((Context)CurrentActivity ?? Application.Context, activityType);
                new NavigationParameterStore(intent).Put(parameter);
                StartOther(intent, null);
            });
        }

        private static void OpenInOtherApp(string url, int? requestCode)
        {
            if (string.IsNullOrEmpty(url))
                return;

            RunOnMainThread(() => StartOther(new Intent(Intent.ActionView, Uri.Parse(url)), requestCode));
        }

        private static void Abort(bool completeAbort)
        {
            RunOnMainThread(() =>
            {
                var activity = CurrentActivity;
                if (completeAbort && !(activity is MainActivity) && Environment.ViewModelLocator.MainViewModel != null)
                {
                    // Back to the main screen below: the screens above it close.
                    var intent = new Intent(activity ?? Application.Context, typeof(MainActivity));
                    intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
                    StartOther(intent, null);
                }
                else if (!(activity is MainActivity))
                {
                    activity?.Finish();
                }
            });
        }

        private static void RunOnMainThread(Action action)
        {
            if (Looper.MyLooper() == Looper.MainLooper)
            {
                action();
            }
            else
            {
                new Handler(Looper.MainLooper).Post(action);
            }
        }
    }
}
