/*
 * Sets up a screen for starting a conversation. Its two lists share one row layout and one setup
 * method; they differ only in the collection shown and in what a tap does. Every change to the
 * search box sends the box's whole text to SuggestAsync. Both lists follow the view model's
 * collections through TabListAdapter.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CaldaTia.Core.ViewModels.Messages;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Localization.Resources;
using StudentEngage.Models.Dtos.Profile;

namespace CaldaTia.Droid.Activities.Messages
{
    /// <summary>
    /// A new conversation (AppPage.NewMessage): typing a name lists suggested recipients, a tap
    /// on one chooses it (a tap on a chosen one takes it off), Create opens the new conversation.
    /// </summary>
    [Activity(Label = "NewMessageActivity")]
    public class NewMessageActivity : AppCompatActivityBase<SelectMessageThreadParticipantsViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel = new SelectMessageThreadParticipantsViewModel();
            SetContentAndWireUp(Resource.Layout.activity_new_message);

            // A tap on a chosen recipient removes it, and a tap on a suggestion adds it. Both act
            // on the row's position in the collection that list shows.
            SetUpList(Resource.Id.recipients_list, ViewModel.Recipients, ViewModel.RemoveRecipient);
            SetUpList(Resource.Id.suggestions_list, ViewModel.Suggestions, ViewModel.AddRecipient);
            // e.Text is a sequence of characters; string.Concat joins it back into one string for
            // the search.
            FindViewById<EditText>(Resource.Id.recipient_search).TextChanged += async (s, e) => await ViewModel.SuggestAsync(string.Concat(e.Text));
            var create = FindViewById<Button>(Resource.Id.create_thread_button);
            create.Text = AppResources.Create;
            create.Click += async (s, e) => await ViewModel.CreateThreadAsync();
        }

        private void SetUpList(int listId, IReadOnlyList<UserProfileSummaryDTO> users, System.Action<int> onTap)
        {
            var list = FindViewById<RecyclerView>(listId);
            list.SetLayoutManager(new LinearLayoutManager(this));
            // Taps on a row with a negative position, such as one no longer bound, are ignored.
            list.SetAdapter(new TabListAdapter<UserProfileSummaryDTO>(users, Resource.Layout.simple_text_list_tile,
                view => new TextRowHolder(view, position => { if (position >= 0) onTap(position); }),
                (holder, user, position) => ((TextRowHolder)holder).Text.Text = user.DisplayName));
        }
    }
}
