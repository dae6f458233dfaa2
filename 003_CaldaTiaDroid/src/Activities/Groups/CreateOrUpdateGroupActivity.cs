/*
 * Edits a group's settings through CreateOrUpdateGroupViewModel, which is created before
 * base.OnCreate and filled from the intent's navigation parameter once the layout is wired. Text
 * fields bind two-way; the two check boxes bind one-way and write back through CheckedChange
 * handlers. Choosing members, admins, the description or a photo leaves this screen. The
 * description and the people go through view-model commands, and the photo goes through
 * ImagePickerHelper; people and photo come back through OnActivityResult. The view model is
 * disposed when the activity is destroyed.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using PrilaDor.Models.Dtos.Groups;
using ReactiveUI;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Groups;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Groups
{
    /// <summary>
    /// Creates a group (AppPage.UpdateGroup with GroupId 0) or changes one's settings: photo (the
    /// image picker), name, private with its password, read-only, website and its name, the
    /// description (AppPage.EditGroupInformation) and, for a new group, its first members and
    /// admins (AppPage.SearchGroupMembers, for a result).
    /// </summary>
    [Activity(Label = "Group", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CreateOrUpdateGroupActivity : AppCompatActivityBase<CreateOrUpdateGroupViewModel>
    {
        /// <summary>
        /// Kept from the last photo tap so OnActivityResult can read the picked image; until the
        /// photo is first tapped it is null, and photo results are then ignored.
        /// </summary>
        private ImagePickerHelper _picker;

        public ImageView group_photo { get; set; }
        public EditText group_name_edit { get; set; }
        public CheckBox group_private { get; set; }
        public EditText group_password { get; set; }
        public CheckBox group_read_only { get; set; }
        public EditText group_website_edit { get; set; }
        public EditText group_website_name { get; set; }
        public TextView group_description { get; set; }
        public Button group_add_members { get; set; }
        public Button group_add_admins { get; set; }
        public Button group_save { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = new CreateOrUpdateGroupViewModel();
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_update_group);
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));

            group_name_edit.Hint = GetString(Resource.String.group_name);
            group_private.Text = GetString(Resource.String.group_private);
            group_password.Hint = AppResources.Password;
            group_read_only.Text = AppResources.ReadOnly;
            group_website_edit.Hint = GetString(Resource.String.group_website);
            group_website_name.Hint = GetString(Resource.String.group_website_name);
            group_description.Hint = AppResources.AddDescription;
            group_add_members.Text = AppResources.InviteUsers;
            group_add_admins.Text = AppResources.AddGroupAdmins;

            this.Bind(ViewModel, vm => vm.GroupName, v => v.group_name_edit.Text);
            this.Bind(ViewModel, vm => vm.Password, v => v.group_password.Text);
            this.Bind(ViewModel, vm => vm.Website, v => v.group_website_edit.Text);
            this.Bind(ViewModel, vm => vm.WebsiteName, v => v.group_website_name.Text);
            this.OneWayBind(ViewModel, vm => vm.Private, v => v.group_private.Checked);
            // The password field is shown only while Private is true.
            this.OneWayBind(ViewModel, vm => vm.Private, v => v.group_password.Visibility, p => p.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.GroupIsReadOnly, v => v.group_read_only.Checked);
            this.OneWayBind(ViewModel, vm => vm.EditedInformation, v => v.group_description.Text);
            // Members and admins can be chosen only for a new group; both buttons are gone once
            // IsExistingGroup is true.
            this.OneWayBind(ViewModel, vm => vm.IsExistingGroup, v => v.group_add_members.Visibility, e => (!e).ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.IsExistingGroup, v => v.group_add_admins.Visibility, e => (!e).ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.BottomButtonText, v => v.group_save.Text);
            // Reloads the circular photo each time ImageUrl changes, including when
            // OnActivityResult sets it to a local file path.
            this.WhenAnyValue(x => x.ViewModel.ImageUrl).Subscribe(url => group_photo.LoadMediumCircularImage(url));
            // This is the write-back for the one-way check box bindings: a tick updates the view
            // model, and its change then flows back to Checked.
            group_private.CheckedChange += (s, e) => ViewModel.Private = e.IsChecked;
            group_read_only.CheckedChange += (s, e) => ViewModel.GroupIsReadOnly = e.IsChecked;
            group_photo.Click += (s, e) => _picker = ImagePickerHelper.ShowDialog(this, false);

            this.BindCommand(ViewModel, vm => vm.NavigateToGroupInformation, v => v.group_description);
            this.BindCommand(ViewModel, vm => vm.NavigateToGroupMembersCommand, v => v.group_add_members);
            this.BindCommand(ViewModel, vm => vm.NavigateToGroupAdminsCommand, v => v.group_add_admins);
            this.BindCommand(ViewModel, vm => vm.UpdateGroupCommand, v => v.group_save);
        }

        /// <summary>The people chosen for the new group, or the photo picked.</summary>
        protected override async void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // A cancelled or failed pick changes nothing.
            if (resultCode != Result.Ok)
                return;

            if (requestCode == (int)GroupWithResultContext.GroupMembersContext || requestCode == (int)GroupWithResultContext.AdminsContext)
            {
                // Both request codes share one path. The returned parameter sets member and admin
                // ids together, and both button labels are rewritten with their counts; for
                // example, three chosen members give InviteUsers followed by (3).
                ViewModel.SetSelectedIdsFromNavigationParameter(new NavigationParameterStore(data).Get<SearchGroupMembersNavigationParameter>());
                group_add_members.Text = $"{AppResources.InviteUsers} ({ViewModel.MemberIDs.Count})";
                group_add_admins.Text = $"{AppResources.AddGroupAdmins} ({ViewModel.AdminIDs.Count})";
            }
            else if (_picker != null && (requestCode == (int)ImagePickerHelper.RequestCodes.AddPhotoFromCamera || requestCode == (int)ImagePickerHelper.RequestCodes.AddPhotoFromGallery))
            {
                // Only the first picked file is used; if no file or no path comes back, the photo
                // stays as it was.
                var path = (await _picker.GetResultAsPaths(this, requestCode, resultCode, data)).FirstOrDefault()?.FilePath;
                if (path == null)
                    return;
                // The picked image is kept both as Base64 text in Base64Image and as the local
                // path in ImageUrl, which the subscription above loads into group_photo.
                ViewModel.Base64Image = ImagePickerHelper.FilePathToBase64Image(path);
                ViewModel.ImageUrl = path;
            }
        }

        protected override void OnDestroy()
        {
            // The view model created in OnCreate is disposed along with the activity.
            ViewModel.Dispose();
            base.OnDestroy();
        }
    }
}
