/*
 * Edits a group's description in its own CreateOrUpdateGroupViewModel, filled from the intent the
 * same way the settings screen fills its own. The text binds two-way, and the character-limit line
 * binds one-way. Tapping Done is the only exit handled here: it saves through the view model when
 * the group exists, broadcasts the text, and closes.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Core.ViewModels.Groups;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Activities.Groups
{
    /// <summary>
    /// The group's description (AppPage.EditGroupInformation): Done saves an existing group's
    /// (V2.SaveGroupDescription) and hands the text to the screens that show it
    /// (GroupInformationMessageBusEvent); a new group's is saved with the group.
    /// </summary>
    [Activity(Label = "Description", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EditGroupInformationActivity : AppCompatActivityBase<CreateOrUpdateGroupViewModel>
    {
        public EditText group_information_edit { get; set; }
        public TextView group_information_count { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = new CreateOrUpdateGroupViewModel();
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_edit_group_information);
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));
            Title = Localization.Resources.AppResources.EditDescription;

            this.Bind(ViewModel, vm => vm.EditedInformation, v => v.group_information_edit.Text);
            this.OneWayBind(ViewModel, vm => vm.EditInformationCharacterLimitText, v => v.group_information_count.Text);

            var done = AddRightToolBarTextButton().GetDoneMenuButton();
            done.Click += async (s, e) =>
            {
                // A GroupId above zero means an existing group; for 0, no save command runs and
                // the text leaves only through the message below.
                if (ViewModel.GroupId > 0)
                    await ViewModel.EditGroupInformationCommand.ExecuteCommandAsync();
                // The message is sent after the save has been awaited, and for new groups too, so
                // listening screens get the text in either case.
                MessageBus.Current.SendMessage(new GroupInformationMessageBusEvent { GroupId = ViewModel.GroupId, EditedInformation = ViewModel.EditedInformation });
                Finish();
            };
        }

        protected override void OnDestroy()
        {
            ViewModel.Dispose();
            base.OnDestroy();
        }
    }
}
