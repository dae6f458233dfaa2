/*
 * Lets the user choose whether a group's notifications are muted on weekends and on weekdays, and
 * set the weekday mute window. The view model supplies the initial switch states and start and end
 * times. Those times are copied into four private hour and minute fields, which the time picker
 * dialogs then edit directly. Pressing the update button reads the switches and those fields into
 * a DTO, adds the device's rounded UTC hour offset, and passes it to the view model.
 */
using System;
using System.Text;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using StudentEngage.Models;
using StudentEngage.Models.Dto.Groups;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Groups;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Groups
{
    [Activity(Label = @"GroupMuteSettings", ScreenOrientation = ScreenOrientation.Portrait)]
    public class GroupMuteSettingsActivity : AppCompatActivityBase<GroupMuteSettingsViewModel>
    {
        public Button UpdateButton { get; set; }
        public AndroidX.AppCompat.Widget.SwitchCompat WeekendsSwitchButton { get; set; }
        public AndroidX.AppCompat.Widget.SwitchCompat WeekDaysSwitchButton { get; set; }
        public TextView MuteWeekendsLabel { get; set; }
        public TextView MuteWeekdaysLabel { get; set; }
        public TextView StartTimeLabel { get; set; }
        public TextView EndTimeLabel { get; set; }
        public TextView WeekDaysEndTime { get; set; }
        public TextView WeekDaysStartTime { get; set; }
        public LinearLayout MuteWeekDaysEndTime { get; set; }
        public LinearLayout MuteWeekDaysStartTime { get; set; }

        /// <summary>
        /// Hour and minute of the weekday mute window as edited on this screen. They are seeded
        /// from the view model and changed by the pickers, and they reach the view model only
        /// through the DTO built on update.
        /// </summary>
        private int _startHour;
        private int _startMinute;
        private int _endHour;
        private int _endMinute;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentAndWireUp(Resource.Layout.activity_group_mute_settings);
            
            // The view model is built here from the group settings parameter carried in the
            // launching intent. SetBindings needs it, so this must come first.
            ViewModel = new GroupMuteSettingsViewModel {NavigationParameter = new NavigationParameterStore(Intent).Get<GroupSettingsNavigationParameter>()};
            
            SetBindings();
            SetEventHandlers();

            MuteWeekendsLabel.Text = AppResources.MuteWeekends;
            MuteWeekdaysLabel.Text = AppResources.MuteWeekdays;
            StartTimeLabel.Text = AppResources.StartTime;
            EndTimeLabel.Text = AppResources.EndTime;

            // AccessibilityHeading exists only from API level 28, so older devices skip it.
            if ((int) Build.VERSION.SdkInt >= 28)
            {
                ToolbarTitle.AccessibilityHeading = true;
            }

            Title = AppResources.MuteSettings;
        }

        private void SetBindings()
        {
            // WhenAnyValue emits the current value when subscribed, so the time rows start out
            // matching the initial weekday muting state.
            this.WhenAnyValue(v => v.ViewModel.WeekdaysMuted).Subscribe(MuteSwitchToggleAction);

            this.Bind(ViewModel, v => v.WeekdaysMuted, v => v.WeekDaysSwitchButton.Checked);
            this.Bind(ViewModel, v => v.WeekendMuted, v => v.WeekendsSwitchButton.Checked);
            this.Bind(ViewModel, v => v.BottomButtonText, v => v.UpdateButton.Text);
            // These emit the view model's times at once, seeding the private fields and the labels
            // before any picker is opened.
            this.WhenAnyValue(v => v.ViewModel.WeekdayStart).Subscribe(SetStartTime);
            this.WhenAnyValue(v => v.ViewModel.WeekdayEnd).Subscribe(SetEndTime);
            // Responds to the user's toggle directly, so the time rows change visibility as soon
            // as the switch moves.
            WeekDaysSwitchButton.CheckedChange += (s, a) => { MuteSwitchToggleAction(a.IsChecked); };
        }

        private void SetEventHandlers()
        {
            // ShowDialog passes the id to OnCreateDialog. Android keeps the managed dialog for
            // that id after its first creation, so the initial picker time is taken from the
            // fields when the dialog is first shown.
            MuteWeekDaysStartTime.Click += (o, e) => { ShowDialog((int) TimePickerDialogTypes.Start); };
            MuteWeekDaysEndTime.Click += (o, e) => { ShowDialog((int) TimePickerDialogTypes.End); };
            UpdateButton.Click += UpdateSettings;
        }

        private async void UpdateSettings(object sender, EventArgs e)
        {
            // The progress indicator stays up until the awaited update completes, because disposal
            // happens after the await.
            using (new ShowProgress(ProgressBar))
            {
                // Times come from the private fields, which the pickers update, and not from the
                // view model's WeekdayStart and WeekdayEnd.
                var muteSettingsDto = new MuteSettingsDTO
                {
                    WeekendMuted = WeekendsSwitchButton.Checked,
                    WeekdaysMuted = WeekDaysSwitchButton.Checked,
                    GroupId = ViewModel.NavigationParameter.GroupId,
                    WeekdayStart = new TimeSpan(_startHour, _startMinute, 0),
                    WeekdayEnd = new TimeSpan(_endHour, _endMinute, 0),
                    UtcOffset = TimeZoneHourOffset()
                };
                await ViewModel.UpdateMuteSettings(muteSettingsDto);
            }
        }

        /// <summary>
        /// Returns the local offset from UTC in whole hours. A non-negative offset has 30 minutes
        /// added before Hours is read, so +5:30 becomes 6:00 and yields 6, while +5:15 yields 5. A
        /// negative offset is cut toward zero, so -3:30 yields -3.
        /// </summary>
        private static int TimeZoneHourOffset()
        {
            var myOwnTZ = DateTime.Now - DateTime.UtcNow;
            return myOwnTZ.Hours < 0 ? myOwnTZ.Hours : myOwnTZ.Add(TimeSpan.FromMinutes(30)).Hours;
        }

        /// <summary>
        /// Passes the weekday switch state to the visibility of both weekday time rows together.
        /// </summary>
        private void MuteSwitchToggleAction(bool isChecked)
        {
            MuteWeekDaysStartTime.SetVisibility(isChecked);
            MuteWeekDaysEndTime.SetVisibility(isChecked);
        }

        private void SetStartTime(TimeSpan timeSpan)
        {
            _startHour = timeSpan.Hours;
            _startMinute = timeSpan.Minutes;
            StartUpdateDisplay();
        }

        private void SetEndTime(TimeSpan timeSpan)
        {
            _endHour = timeSpan.Hours;
            _endMinute = timeSpan.Minutes;
            EndUpdateDisplay();
        }

        /// <summary>
        /// HourOfDay runs from 0 to 23, even though the picker opens in 12-hour mode.
        /// </summary>
        private void StartTimePickerCallback(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            _startHour = e.HourOfDay;
            _startMinute = e.Minute;
            StartUpdateDisplay();
        }
        /// <summary>
        /// Formats the time as hour, colon, minute. Only the minute is padded to two characters,
        /// using AppResources.ZeroString, which Convert.ToChar requires to be exactly one character
        /// long. Hour 9 and minute 5 give "9:", then the pad character, then "5".
        /// </summary>
        private void StartUpdateDisplay()
        {
            var aTime = new StringBuilder().Append(_startHour).Append(':')
            .Append(_startMinute.ToString().PadLeft(2, Convert.ToChar(AppResources.ZeroString))).ToString();
            WeekDaysStartTime.Text = aTime;
        }
        private void EndTimePickerCallback(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            _endHour = e.HourOfDay;
            _endMinute = e.Minute;
            EndUpdateDisplay();
        }

        private void EndUpdateDisplay()
        {
            var aTime = new StringBuilder().Append(_endHour).Append(':')
            .Append(_endMinute.ToString().PadLeft(2, Convert.ToChar(AppResources.ZeroString))).ToString();
            WeekDaysEndTime.Text = aTime;
        }

        /// <summary>
        /// Maps the ShowDialog id back to a picker type. Each picker opens at the current fields
        /// and writes back through its callback, and any other id returns null.
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {
            switch ((TimePickerDialogTypes) id)
            {
                case TimePickerDialogTypes.Start:
                    return new TimePickerDialog(this, StartTimePickerCallback, _startHour, _startMinute, false);

                case TimePickerDialogTypes.End:
                    return new TimePickerDialog(this, EndTimePickerCallback, _endHour, _endMinute, false);
            }

            return null;
        }
    }
}
