/*
 * Shows a class timetable one week at a time. A load fetches the week around SelectedDate from the
 * timetable microservice only if it is not already cached under its week start, then flattens it
 * into ClassesForOneWeek sorted by start time. When IsDataLoaded turns true, the day tabs are
 * rebuilt and Classes is filtered to the selected day. Moving between days inside the loaded week
 * only refilters the cache, while leaving the week starts a new load. ViewState switches between
 * list, details and location, and drives the toolbar title and GoBack.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.Timetable;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Helper;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;
using StudentEngage.Models.Timetable;
using CaldaTia.Localization.Resources;
using Microsoft.Maui.Devices;

namespace CaldaTia.Core.ViewModels.TimeTable;

/// <summary>
/// One day tab in the week strip; Tag is its position in WeekDatesForSelectedDate, set each time
/// the tabs are rebuilt after a load.
/// </summary>
public class TimeTableDate
{
    public DateTime Date { get; set; }
    /// <summary>
    /// Day of month only, e.g. 14 for 14 March.
    /// </summary>
    public string DateString => Date.Day.ToString();
    public string Day => Date.ToFirstLetterDay();
    public int Tag { get; set; }
    /// <summary>
    /// True when ClassesForOneWeek has at least one class starting on Date.
    /// </summary>
    public bool HasClasses { get; set; }
}

public class TimeTableViewModel : LoadableViewModelBase<Unit>
{
    /// <summary>
    /// Cleared and refilled in place after every load, never replaced.
    /// </summary>
    public ObservableCollection<TimeTableDate> TimeTableAvailableDates;
    /// <summary>
    /// Classes of SelectedDate only, a filtered view of ClassesForOneWeek refilled by
    /// LoadClassesForDate.
    /// </summary>
    public List<TimeTableDtoViewModel> Classes;
    /// <summary>
    /// All classes of the loaded week, sorted by start time; the source for day filtering and for
    /// each tab's HasClasses flag.
    /// </summary>
    public List<TimeTableDtoViewModel> ClassesForOneWeek;

    #region properties

    [Reactive]
    public string ClassesIndicatorText { get; set; }
    [Reactive]
    public string MonthName { get; set; }
    [Reactive]
    public string YearNameString { get; set; }
    [Reactive]
    public bool IsYearNameAvailable { get; set; }
    [Reactive]
    public bool IsLocationValid { get; set; }
    /// <summary>
    /// Position of SelectedDate in the loaded week, or -1 when it lies outside, e.g. after
    /// SelectedDate has moved but before the new week is loaded.
    /// </summary>
    public int SelectedDateIndex => WeekDatesForSelectedDate.FindIndex(x => x.Date == SelectedDate.Date);
    [Reactive]
    public TimeTablesViewState ViewState { get; set; }
    [Reactive]
    public TimeTableDtoViewModel SelectedTimeTable { get; set; }

    [Reactive]
    public bool IsDataLoaded { get; private set; }

    [Reactive]
    public DateTime SelectedDate { get; set; }

    /// <summary>
    /// Reflects only the selected day, so a week with classes on other days still reads empty.
    /// </summary>
    public bool IsEmpty => Classes.Count == 0;
    /// <summary>
    /// Fetched weeks keyed by week start; a week is fetched once per view model lifetime, and a
    /// null reply is stored too, so it is not retried.
    /// </summary>
    private Dictionary<DateTime, IEnumerable<TimetableDTO>> TimetableData { get; set; }
    private string EnjoyYourFreeDayText => AppResources.EnjoyYourFreeDayText;
    private string ScheduledEvent => AppResources.ScheduledEventTextWithSpace;
    public string GetDirectionsText => AppResources.GetDirectionsText;

    #endregion

    #region commands

    public ReactiveCommand<Unit, Unit> NextDayCommand { get; }
    public ReactiveCommand<Unit, Unit> PreviousDayCommand { get; }
    public ReactiveCommand<Unit, Unit> ShowLocationCommand { get; }

    [Reactive]
    public bool IsDatesUpdated { get; set; }

    /// <summary>
    /// Dates of the currently loaded week; UpdateDate uses it to choose between refiltering and
    /// reloading.
    /// </summary>
    public List<DateTime> WeekDatesForSelectedDate { get; private set; }

    #endregion

    /// <summary>
    /// Starts on today, with nothing loaded: LoadCommand loads the week of SelectedDate, which builds
    /// the day tabs and the selected day's classes.
    /// </summary>
    public TimeTableViewModel()
    {
        TimeTableAvailableDates = new ObservableCollection<TimeTableDate>();
        Classes = new List<TimeTableDtoViewModel>();
        ClassesForOneWeek = new List<TimeTableDtoViewModel>();
        WeekDatesForSelectedDate = new List<DateTime>();
        TimetableData = new Dictionary<DateTime, IEnumerable<TimetableDTO>>();
        TopLeftButtonState = TopLeftButtonState.Back;

        LoadCommand = CheckedCommand.CreateFromTask(async () =>
        {
            await LoadTimetableData();
            return Unit.Default;
        });
        NextDayCommand = ReactiveCommand.Create(() => UpdateDate(SelectedDate.AddDays(1)));
        PreviousDayCommand = ReactiveCommand.Create(() => UpdateDate(SelectedDate.AddDays(-1)));
        ShowLocationCommand = ReactiveCommand.Create(ShowLocation);

        this.WhenAnyValue(x => x.ViewState).Subscribe(OnViewStateChanged);
        this.WhenAnyValue(x => x.SelectedDate).Subscribe(OnSelectedDateChanged);
        // Where drops the false set at the start of each load, so the tabs rebuild only once the
        // data is ready.
        this.WhenAnyValue(x => x.IsDataLoaded).Where(loaded => loaded).Subscribe(OnLoadedDataChanged);
        this.WhenAnyValue(x => x.IsErrored).Where(error => error).Subscribe(OnLoadingError);
        this.WhenAnyValue(x => x.SelectedTimeTable).Where(entry => entry != null).Subscribe(entry => OnLocationChanged(entry.Location));
        // The subscriptions exist before this assignment, so OnSelectedDateChanged fills MonthName
        // and the year label for today.
        SelectedDate = DateTime.Today;
    }

    /// <summary>
    /// With Mon 3 to Sun 9 loaded, going to Fri 7 only refilters the cache, while Mon 10 sets
    /// SelectedDate and loads the next week.
    /// </summary>
    public void UpdateDate(DateTime dateTime)
    {
        if (IsDateAlreadyExists(dateTime))
        {
            LoadClassesForDate(dateTime);
            return;
        }

        SelectedDate = dateTime;
        ExecuteLoadCommand();
    }

    /// <summary>
    /// A date in another year, e.g. 2 January of next year, shows that year beside the month; any
    /// date in the current year clears the label.
    /// </summary>
    private void SetYearIfDateIsNotFromCurrentYear()
    {
        if (SelectedDate.Year != DateTime.Now.Year)
        {
            YearNameString = SelectedDate.Year.ToString();
            IsYearNameAvailable = true;
        }
        else
        {
            YearNameString = string.Empty;
            IsYearNameAvailable = false;
        }
    }

    private void ShowLocation()
    {
        ViewState = TimeTablesViewState.ShowLocation;
    }

    public void ShowTimeTablesList()
    {
        ViewState = TimeTablesViewState.ShowList;
        // Refilters so the list matches SelectedDate whenever the list view is shown again.
        LoadClassesForDate(SelectedDate);
    }

    public void ShowTimeTable(TimeTableDtoViewModel timetableEntry)
    {
        SelectedTimeTable = timetableEntry;
        ViewState = TimeTablesViewState.ShowDetails;
    }

    /// <summary>
    /// Also sets SelectedDate, so the month label follows; classes come only from the cached week
    /// and nothing is fetched.
    /// </summary>
    public void LoadClassesForDate(DateTime date)
    {
        Classes.Clear();
        SelectedDate = date;
        if (GetNumberOfClasses(date) > 0)
        {
            Classes.AddRange(ClassesForOneWeek.Where(x => x.StartDateTime != null && x.StartDateTime.Value.Date == date.Date));
            // With three classes, e.g., this gives the plural form of the scheduled-event text
            // with the count.
            ClassesIndicatorText = StringHelper.GetSimplePlural(Classes.Count, ScheduledEvent);
        }
        else
        {
            ClassesIndicatorText = EnjoyYourFreeDayText;
        }
    }

    public int GetNumberOfClasses(DateTime date)
    {
        return ClassesForOneWeek.Count(x => x.StartDateTime != null && x.StartDateTime.Value.Date == date.Date);
    }

    private bool IsDateAlreadyExists(DateTime dateTime)
    {
        return WeekDatesForSelectedDate.Any(x => x.Date == dateTime.Date);
    }

    /// <summary>
    /// Details goes back to the list and location goes back to details, both returning false; it
    /// returns true from any other state, from details while data is not loaded, and on iOS even
    /// after switching details back to the list.
    /// </summary>
    public override async Task<bool> GoBack()
    {
        switch (ViewState)
        {
            case TimeTablesViewState.ShowDetails:
                if (!IsDataLoaded)
                {
                    return await Task.FromResult(true);
                }

                ViewState = TimeTablesViewState.ShowList;

                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    return await Task.FromResult(true);
                }

                break;
            case TimeTablesViewState.ShowLocation:
                ViewState = TimeTablesViewState.ShowDetails;
                break;
            default:
                return await Task.FromResult(true);
        }

        return await Task.FromResult(false);
    }

    private async Task LoadTimetableData()
    {
        IsDataLoaded = false;

        // Index 0 is the week start, used as the cache key; index 1 is the end, passed to the
        // request.
        var datesForWeekStart = SelectedDate.GetWeekStartEnd(DayOfWeek.Monday);
        if (!TimetableData.ContainsKey(datesForWeekStart[0]))
        {
            var data = await AppEnvironment.Current.TimetableMicroservice.GetTimetableAsync(datesForWeekStart[0],
                datesForWeekStart[1], false);
            // Storing a possibly null Timetable still makes ContainsKey true, so the week is not
            // requested again.
            TimetableData.Add(datesForWeekStart[0], data?.Timetable);
        }

        // Cleared only after the fetch, so a failing await leaves the previous week's classes in
        // place.
        ClassesForOneWeek.Clear();

        var dateKey = datesForWeekStart[0];

        var dayClassesCollection = TimetableData[dateKey];
        if (dayClassesCollection != null && dayClassesCollection.Count() > 0)
        {
            // Entries without a StartDateTime are kept but never match a day.
            ClassesForOneWeek.AddRange(dayClassesCollection.Select(x => new TimeTableDtoViewModel(x))
                .OrderBy(x => x.StartDateTime));
        }

        // Setting true after the false above always raises a change, so OnLoadedDataChanged runs
        // after every load, cached or fetched.
        IsDataLoaded = true;
    }

    private void OnViewStateChanged(TimeTablesViewState viewState)
    {
        switch (viewState)
        {
            case TimeTablesViewState.None:
            case TimeTablesViewState.ShowList:
                ToolBarTitle = AppResources.TimeTable;
                break;
            case TimeTablesViewState.ShowDetails:
                ToolBarTitle = AppResources.Class;
                break;
            case TimeTablesViewState.ShowLocation:
                ToolBarTitle = AppResources.Location;
                break;
        }
    }

    /// <summary>
    /// Refills Classes for SelectedDate, switches to the list, then rebuilds the tabs;
    /// IsDatesUpdated goes false and then true around the rebuild so observers can wait for the
    /// finished set.
    /// </summary>
    private void OnLoadedDataChanged(bool loaded)
    {
        IsDatesUpdated = false;

        ShowTimeTablesList();
        TimeTableAvailableDates.Clear();

        WeekDatesForSelectedDate = SelectedDate.GetCurrentWeekDatesStartingFromMonday().ToList();

        for (int i = 0; i < WeekDatesForSelectedDate.Count; i++)
        {
            var date = WeekDatesForSelectedDate[i];
            var hasClasses = GetNumberOfClasses(date) > 0;
            var tab = new TimeTableDate
            {
                Date = date, HasClasses = hasClasses, Tag = i
            };

            TimeTableAvailableDates.Add(tab);
        }

        IsDatesUpdated = true;
    }

    /// <summary>
    /// async void because it runs from a subscription; only the first room's address is checked,
    /// and an entry without rooms is marked invalid.
    /// </summary>
    private async void OnLocationChanged(ObservableCollection<RoomDtoViewModel> items)
    {
        if (items?.FirstOrDefault() != null)
        {
            IsLocationValid = await MapLocationHelper.IsAddressValidAsync(
                MapLocationHelper.GetAddressLineFromLocationDtoViewModel(items.First()));
        }
        else
        {
            IsLocationValid = false;
        }
    }

    private void OnSelectedDateChanged(DateTime d)
    {
        // WhenAnyValue emits the initial default(DateTime) before the constructor sets today; that
        // value is skipped.
        if (SelectedDate != default)
        {
            MonthName = SelectedDate.ToMonthName();
            SetYearIfDateIsNotFromCurrentYear();
        }
    }

    private void OnLoadingError(bool error)
    {
        // Fires whenever IsErrored turns true.
        ViewState = TimeTablesViewState.LoadingError;
    }

    /// <summary>
    /// Moving seven days always lands in the adjacent week, so the load either fetches that week or
    /// reuses its cache.
    /// </summary>
    private void GoToNextWeek()
    {
        SelectedDate += TimeSpan.FromDays(7);
        ExecuteLoadCommand();
    }

    private void GoToPreviousWeek()
    {
        SelectedDate -= TimeSpan.FromDays(7);
        ExecuteLoadCommand();
    }
}
