/*
 * Builds the attendee list: the view model is created with the navigation parameter read from the
 * intent, and then OnCreateUserList from the base class sets up the list around it.
 */
using Android.App;
using Android.Content.PM;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Events;
using CaldaTia.Droid.Activities.Base;

namespace CaldaTia.Droid.Activities.Events
{
    /// <summary>Who is attending an event; a row opens the person's profile.</summary>
    [Activity(Label = "Attendees", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EventAttendeesActivity : UserListActivityBase<EventAttendeesViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            ViewModel = new EventAttendeesViewModel { NavigationParameter = GetNavigationParameter<EventAttendeesListNavigationParameter>() };
            OnCreateUserList(savedInstanceState);
        }
    }
}
