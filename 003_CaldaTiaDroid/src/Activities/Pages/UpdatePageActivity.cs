/*
 * Sets up CreateOrUpdatePageViewModel and gives it a gallery picker as its EditPageImageCommand.
 * Builds the settings sections as plain text rows from three section factories, then binds the
 * name, the read-only flag and the bottom button. The sections receive this activity as their
 * IPageSettingsMenu, whose methods run the photo command, focus the name box or open the admin
 * editor. The navigation parameter is read last, after every binding exists, and admin ids chosen
 * elsewhere return through OnActivityResult.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.Pages.EditPage.Menus;
using CaldaTia.Core.Pages.EditPage.Menus.Factories;
using CaldaTia.Core.ViewModels.Pages;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Activities.Pages
{
    /// <summary>
    /// Creating or editing a page (AppPage.UpdatePage): the settings sections (photo, name, admins)
    /// each with its items, read-only, and the create/update button. The photo comes from the
    /// gallery; the admins come back from AppPage.AddPageAdmin.
    /// </summary>
    [Activity(Label = "Page settings", ScreenOrientation = ScreenOrientation.Portrait)]
    public class UpdatePageActivity : AppCompatActivityBase<CreateOrUpdatePageViewModel>, IPageSettingsMenu
    {
        public ImageView PagePhoto { get; set; }
        public EditText PageNameEditText { get; set; }
        public LinearLayout PageSettingsSections { get; set; }
        public CheckBox PageReadOnly { get; set; }
        public Button PageUpdateButton { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_update_page);
            ViewModel = new CreateOrUpdatePageViewModel();
            // Set before the sections are built, because AddPagePhoto runs this command.
            ViewModel.EditPageImageCommand = ReactiveCommand.CreateFromTask(PickPhoto);

            // GetSections receives this activity as its IPageSettingsMenu.
            var sections = new PageSettingsSectionsProvider(new IPageSettingsSectionFactory[]
            {
                new PagePhotoSectionFactory(), new PageNameSectionFactory(), new PageAdminsSectionFactory()
            }).GetSections(this);
            foreach (var section in sections)
            {
                // Each section adds a header row, then one clickable row per item, in the order
                // the factories return them; for example, two sections of two items each add six
                // TextViews.
                PageSettingsSections.AddView(new TextView(this) { Text = section.Label });
                foreach (var item in section.Items)
                {
                    var row = new TextView(this) { Text = item.Label };
                    // item is the foreach variable, so each handler runs its own item's Action.
                    row.Click += (s, e) => item.Action();
                    PageSettingsSections.AddView(row);
                }
            }

            this.Bind(ViewModel, vm => vm.PageName, v => v.PageNameEditText.Text);
            this.OneWayBind(ViewModel, vm => vm.EditPageNameHeader, v => v.PageNameEditText.Hint);
            // The photo view is shown only when ImageUrl is non-empty; no image is loaded into it
            // here.
            this.OneWayBind(ViewModel, vm => vm.ImageUrl, v => v.PagePhoto.Visibility, x => (!string.IsNullOrEmpty(x)).ToVisibility());
            this.Bind(ViewModel, vm => vm.PageIsReadOnly, v => v.PageReadOnly.Checked);
            this.OneWayBind(ViewModel, vm => vm.ReadOnlyText, v => v.PageReadOnly.Text);
            this.OneWayBind(ViewModel, vm => vm.BottomButtonText, v => v.PageUpdateButton.Text);
            this.BindCommand(ViewModel, vm => vm.UpdatePageCommand, v => v.PageUpdateButton);

            // Read after the bindings, so any values it sets on the view model reach the widgets
            // through them.
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));
        }

        public void AddPagePhoto() => ViewModel.EditPageImageCommand.ExecuteCommand();

        /// <summary>
        /// The name has no picker; its item only moves focus to the text box.
        /// </summary>
        public void AddPageName() => PageNameEditText.RequestFocus();

        public void AddPageAdmins() => ViewModel.NavigateToEditPageAdminCommand.ExecuteCommand();

        /// <summary>The photo picked from the gallery goes to the server as base64 data.</summary>
        private async System.Threading.Tasks.Task PickPhoto()
        {
            var url = await Environment.PhotoService.ChooseExistingPhoto();
            if (url == null)
                return;
            var path = new Uri(url).LocalPath;
            // The whole file is read into memory and encoded. The data is set before ImageUrl, so
            // ImageUrl is only non-empty once EncodedImageData holds the picked file.
            ViewModel.EncodedImageData = Convert.ToBase64String(File.ReadAllBytes(path));
            ViewModel.ImageUrl = url;
        }

        /// <summary>The admins chosen come back as the page's admin ids.</summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Only an OK result with the view model's request code is used; if the returned
            // parameter or its AdminIds is null, the current AdminIds are kept.
            if (requestCode == ViewModel.AdminIdsRequestCode && resultCode == Result.Ok)
                ViewModel.AdminIds = new NavigationParameterStore(data).Get<AddPageAdminNavigationParameter>()?.AdminIds ?? ViewModel.AdminIds;
        }
    }
}
