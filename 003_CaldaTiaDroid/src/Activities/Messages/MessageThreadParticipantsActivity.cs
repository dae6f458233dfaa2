/*
 * Lists a conversation's participants. It builds a fresh thread view model, initialises it with
 * the thread id from the intent, then fetches pages of participants until no more can be fetched.
 * Rows are bound from a local ObservableCollection, so each added user reaches the list through
 * TabListAdapter's change notification.
 */
using System.Collections.ObjectModel;
using Android.App;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Chats;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Localization.Resources;
using StudentEngage.Models.Dtos.Profile;

namespace CaldaTia.Droid.Activities.Messages
{
    /// <summary>
    /// The people in a conversation (AppPage.InstantMessageThreadParticipants), page after page as
    /// the thread's view model fetches them; a tap opens the person's profile.
    /// </summary>
    [Activity(Label = "MessageThreadParticipantsActivity")]
    public class MessageThreadParticipantsActivity : AppCompatActivityBase<InstantMessageChatThreadViewModel>
    {
        /// <summary>
        /// Holds every participant fetched so far. Its Count is also the offset used to request the
        /// next page.
        /// </summary>
        private readonly ObservableCollection<UserProfileSummaryDTO> _participants = new ObservableCollection<UserProfileSummaryDTO>();

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_basic_list);
            Title = AppResources.message_participants_title;
            var list = FindViewById<RecyclerView>(Resource.Id.list);
            list.SetLayoutManager(new LinearLayoutManager(this));
            // The tapped row's position indexes _participants, the same collection the rows show.
            list.SetAdapter(new TabListAdapter<UserProfileSummaryDTO>(_participants, Resource.Layout.simple_text_list_tile,
                view => new TextRowHolder(view, position => Environment.NavigationService.NavigateToProfile(_participants[position].Id, _participants[position].DisplayName)),
                (holder, user, position) => ((TextRowHolder)holder).Text.Text = user.DisplayName));

            ViewModel = new InstantMessageChatThreadViewModel();
            await ViewModel.InitializeAsync(new NavigationParameterStore(Intent).Get<ChatThreadParticipantsParameter>().ThreadId);
            // Each page is requested from the current count: first from 0, then from 20 after 20
            // users. The loop ends when a page is null or CanFetchMore is not true.
            for (var more = true; more;)
            {
                var page = await ViewModel.GetParticipants(_participants.Count);
                // A null page, or a page with null items, adds nobody.
                foreach (var user in page?.Items ?? new())
                    _participants.Add(user);
                more = page?.CanFetchMore == true;
            }
        }
    }
}
