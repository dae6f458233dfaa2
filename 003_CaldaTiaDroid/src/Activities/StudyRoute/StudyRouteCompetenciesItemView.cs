/*
 * Renders one competency as a list row: a grey-tinted competency icon inside a radial progress
 * ring, the description text, and an optional due-date block. The constructor stores the view
 * model and subscribes to it, so the row is filled from the view model it was given and refilled
 * if a different one is assigned later.
 */
using System;
using System.Reactive.Disposables;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Views;
using ReactiveUI;
using ReactiveUI.Legacy;
using CaldaTia.Core.Util.ReactiveUi;
using CaldaTia.Core.Views;
using CaldaTia.Droid.CustomNavigation;
using CaldaTia.Droid.CustomViews;
using CaldaTia.Droid.Extensions;
using CaldaTia.Droid.Util;
using CaldaTia.Droid.ViewModels.Dto.StudyRoute;

namespace CaldaTia.Droid.Activities.StudyRoute
{

    public class StudyRouteCompetenciesItemView : ReactiveViewHost<CompetencyDtoViewModel>
    {
        RadialProgressWithImage RadialProgressBarStudyRouteCpmpetencies { get; set; }
        TextView CompetenciesDescription { get; set; }
        LinearLayout CalendarDateCompetencies { get; set; }

        public StudyRouteCompetenciesItemView(CompetencyDtoViewModel viewModel, Context ctx, ViewGroup parent) : base(
            ctx, Resource.Layout.StudyRouteCompetenciesListElement, parent, false, true)
        {
            ViewModel = viewModel;
            // WhenAnyValue emits the current value on subscribe, so SetValues runs once here.
            // Because ViewModel is set first, that call sees a non-null view model.
            this.WhenAnyValue(x => x.ViewModel).Subscribe(_ =>
            {
                SetValues();
            });
        }

        private void SetValues()
        {
            // The icon is tinted a fixed grey whatever the progress value is.
            RadialProgressBarStudyRouteCpmpetencies.Image.SetImageTintColor(Resource.Drawable.competencies, Color.ParseColor("#9B9B9B"));
            this.OneWayBind(ViewModel, vm => vm.Description, x => x.CompetenciesDescription.Text);
            this.OneWayBind(ViewModel, vm => vm.ProgressPercentage, x => x.RadialProgressBarStudyRouteCpmpetencies.ProgressPercent);

            var calendarDateCustomizer = new CalendarDateCustomizer(CalendarDateCompetencies);
            // With no due date the calendar block is hidden and SetData is skipped, so the
            // customizer never receives an empty date.
            CalendarDateCompetencies.SetVisibility(ViewModel.DueDateTime.HasValue);
            if (ViewModel.DueDateTime.HasValue)
                calendarDateCustomizer.SetData(ViewModel.DueDateTime.Value, ViewModel.TypeString);
        }
    }
}
