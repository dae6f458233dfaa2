/*
 * Draws the timetable screen anew each time from the view model. Render clears the screen and adds
 * rows, text and buttons for the current ViewState, so every change of state or dates rebuilds the
 * layout instead of updating views in place. OnCreate subscribes Render to ViewState and to
 * IsDatesUpdated turning true. It then either opens the class passed in the intent or starts the
 * load. Day changes go through Then, which redraws at once unless the view model is busy; while
 * busy, the redraw is left to those subscriptions.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Core.ViewModels.TimeTable;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Views.TimeTable;
using CaldaTia.Droid.Views.Timetable;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.StudentView
{
    /// <summary>
    /// My timetable: the week's day tabs (a dot where the day has classes, each named by its weekday
    /// for screen readers), the previous and next day and week, the selected day and its classes; a
    /// class's details (time, room, tutors) and its location. Opened with a class
    /// (TimetableNavigationParameter, from Home) it shows just that class's details.
    /// </summary>
    [Activity(Label = "Timetable", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TimeTableActivity : StudentViewActivityBase<TimeTableViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState, new TimeTableViewModel());
            // WhenAnyValue emits the current value when subscribed, so Render runs at least once
            // before the load below starts.
            this.WhenAnyValue(x => x.ViewModel.ViewState).Subscribe(_ => Render());
            // Only a change to true redraws; the switch back to false is filtered out, so it
            // causes no second, empty redraw.
            this.WhenAnyValue(x => x.ViewModel.IsDatesUpdated).Where(updated => updated).Subscribe(_ => Render());

            // A TimetableNavigationParameter whose TimetableEntry is set goes straight to that
            // class's details and skips the week load. With no parameter, or a null entry, the
            // week loads.
            var entry = new NavigationParameterStore(Intent).Get<TimetableNavigationParameter>()?.TimetableEntry;
            if (entry != null)
                ViewModel.ShowTimeTable(entry);
            else
                ViewModel.ExecuteLoadCommand();
        }

        /// <summary>
        /// Rebuilds the whole screen for the current ViewState. Any other state, such as
        /// LoadingError, adds nothing after Clear, which receives the error text only in that
        /// state.
        /// </summary>
        private void Render()
        {
            Clear(ViewModel.ViewState == TimeTablesViewState.LoadingError ? AppResources.ErrorRetrievingServerData : null);
            switch (ViewModel.ViewState)
            {
                case TimeTablesViewState.ShowList:
                    // Trim drops the joining space when either name is empty, so an empty year
                    // gives just the month name, and both empty give an empty string.
                    AddText($"{ViewModel.MonthName} {ViewModel.YearNameString}".Trim());
                    // ToList takes a snapshot to loop over. Each button's text is Day, DateString
                    // and a trailing bullet when HasClasses. Its content description is the
                    // DayOfWeek enum name, such as Monday, whatever the culture, so screen readers
                    // hear the weekday instead of the bullet.
                    foreach (var day in ViewModel.TimeTableAvailableDates.ToList())
                        AddRow(new Button(this)
                        {
                            Text = $"{day.Day} {day.DateString}{(day.HasClasses ? " •" : "")}",
                            ContentDescription = day.Date.DayOfWeek.ToString()
                        }, () => Then(() => ViewModel.UpdateDate(day.Date)));
                    // Week steps move SelectedDate by seven days, so a Wednesday goes to the
                    // Wednesday before, and pass through UpdateDate. Day steps use the view
                    // model's own commands.
                    AddButton(Resource.String.student_view_previous_week, () => Then(() => ViewModel.UpdateDate(ViewModel.SelectedDate.AddDays(-7))));
                    AddButton(Resource.String.student_view_previous_day, () => Then(() => ViewModel.PreviousDayCommand.ExecuteCommand()));
                    AddButton(Resource.String.student_view_next_day, () => Then(() => ViewModel.NextDayCommand.ExecuteCommand()));
                    AddButton(Resource.String.student_view_next_week, () => Then(() => ViewModel.UpdateDate(ViewModel.SelectedDate.AddDays(7))));
                    // The pattern gives the full weekday, the day number without a leading zero
                    // and the full month name, in the current culture.
                    AddText(ViewModel.SelectedDate.ToString("dddd d MMMM"));
                    AddText(ViewModel.ClassesIndicatorText);
                    // Tapping a class calls ShowTimeTable directly, not through Then, so no Render
                    // is forced here; any redraw comes from the subscriptions set up in OnCreate.
                    foreach (var entry in ViewModel.Classes.ToList())
                        AddRow(new TimeTableClassItemView(entry, this, Details).View, () => ViewModel.ShowTimeTable(entry));
                    break;
                case TimeTablesViewState.ShowDetails:
                    // SelectedTimeTable is read with no null check, so it must be set before
                    // ViewState becomes ShowDetails or ShowLocation.
                    var selected = ViewModel.SelectedTimeTable;
                    AddRow(new TimeTableClassItemView(selected, this, Details).View);
                    AddText($"{selected.ClassStartTimeString} - {selected.ClassEndTimeString}");
                    if (selected.IsLocationNameAvailable)
                        AddText(selected.LocationName);
                    // The tutors heading appears only when there is at least one staff member; the
                    // loop then adds one row per tutor, wrapped in a StaffDtoViewModel.
                    if (selected.Staff.Count > 0)
                        AddText(GetString(Resource.String.student_view_tutors));
                    foreach (var tutor in selected.Staff)
                        AddRow(new TutorsItemView(new StaffDtoViewModel(tutor), this, Details).View);
                    // The directions button is offered only when Location has entries, which the
                    // ShowLocation case relies on, since First throws on an empty sequence.
                    if (selected.Location.Count > 0)
                        AddButton(ViewModel.GetDirectionsText, () => ViewModel.ShowLocationCommand.ExecuteCommand());
                    break;
                case TimeTablesViewState.ShowLocation:
                    ShowMap(ViewModel.SelectedTimeTable.Location.First());
                    break;
            }
        }

        /// <summary>Runs a change of day; a day of the loaded week shows at once, another week once loaded.</summary>
        private void Then(Action change)
        {
            change();
            // IsBusy is read right after change returns, so a change that started a load still
            // running skips this Render.
            if (!ViewModel.IsBusy)
                Render();
        }
    }
}
