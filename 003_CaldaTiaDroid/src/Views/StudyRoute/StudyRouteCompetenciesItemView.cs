/*
 * Shows one competency as a card with a grey-tinted icon inside a radial progress control, a
 * description and the progress percentage. The card also has a due-date block that is shown only
 * when the competency has a due date. All of this is set up in SetValues, which runs again
 * whenever ViewModel changes.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.ViewModels.Dto.StudyRoute;

namespace CaldaTia.Droid.Views.StudyRoute
{
    public class StudyRouteCompetenciesItemView : ReactiveViewHost<CompetencyDtoViewModel>
    {


        RadialProgressWithImage RadialProgressBarStudyRouteCompetencies { get; set; }
        TextView CompetenciesDescription { get; set; }
        LinearLayout CalendarDateCompetencies { get; set; }

        public StudyRouteCompetenciesItemView(CompetencyDtoViewModel viewModel,
                                            Context ctx,
                                            ViewGroup parent)
            : base(ctx, Resource.Layout.studyRouteCompetencyCardView, parent, attachToRoot: false)
        {
            ViewModel = viewModel;

            // WhenAnyValue emits the current ViewModel at once and again on every reassignment, so
            // SetValues runs during construction and after each later change.
            this.WhenAnyValue(x => x.ViewModel)
                .Subscribe(_ => {
                    SetValues();
                });

        }

        private void SetValues()
        {
            // The tint is applied to the icon shape drawable on every run, so the icon stays grey
            // no matter how often the view model changes.
            RadialProgressBarStudyRouteCompetencies.Image.SetImageTintColor(Resource.Drawable.iconShape, Color.ParseColor("#9B9B9B"));

            this.OneWayBind(ViewModel, vm => vm.Description, x => x.CompetenciesDescription.Text);
            this.OneWayBind(ViewModel, vm => vm.ProgressPercentage, x => x.RadialProgressBarStudyRouteCompetencies.ProgressPercent);

            var date = new CalendarDateCustomizer(CalendarDateCompetencies);
            // This collapses the date block when DueDateTime is null, so a card without a deadline
            // shows no empty calendar.
            CalendarDateCompetencies.SetVisibility(ViewModel.DueDateTime.HasValue);

            if (ViewModel.DueDateTime.HasValue)
            {
                // The calendar customizer is filled only when a date exists, because reading Value
                // on an empty DueDateTime would throw.
                date.SetData(ViewModel.DueDateTime.Value, ViewModel.TypeString);
            }
        }       

    }
}
