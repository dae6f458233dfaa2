/*
 * Binds an upcoming-exam row from an ExamDtoViewModel: calendar date and time range, exam name,
 * type and room, radial progress and favourite icon. All three customizers are created once in the
 * constructor. They are reused by a subscription that reruns whenever the ViewModel property is
 * set, starting with its current value.
 */
using System;
using System.Reactive.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Views.Exams
{
    public class UpcomingExamItemView : ReactiveViewHost<ExamDtoViewModel>
    {
        ImageView FavouriteImageUpcomingExams { get; set; }
        RadialProgressWithImage RadialControlUpcomingExam { get; set; }
        LinearLayout CalendarDateUpcoming { get; set; }

        public UpcomingExamItemView(ExamDtoViewModel viewModel, Context ctx, ViewGroup parent) : base(ctx, Resource.Layout.UpcomingExamItem, parent)
        {
            ViewModel = viewModel;
            NameLocationControlCustomizer locationControlCustomizer = new NameLocationControlCustomizer(View.FindViewById<LinearLayout>(Resource.Id.RootNameLocationControl));
            CalendarDateCustomizer calendarCustomizer = new CalendarDateCustomizer(CalendarDateUpcoming);
            ExamRadialControlCustomizer radialControlCustomizer = new ExamRadialControlCustomizer(RadialControlUpcomingExam);

            this.WhenAnyValue(x => x.ViewModel).Subscribe(_ =>
            {
                // Without an exam date the calendar block is hidden instead of being filled.
                if (!ViewModel.DateTime.HasValue)
                {
                    CalendarDateUpcoming.SetVisibility(false);
                }
                else
                {
                    calendarCustomizer.SetData(ViewModel.DateTime.Value, ViewModel.StartToEndTimeString);
                }

                // A missing Location passes null as the room.
                locationControlCustomizer.SetData(ViewModel.ExamName, ViewModel.ExamType, ViewModel.Location?.Room);
                
                // Progress is shown through the same radial customizer type the finished-exam row
                // uses.
                radialControlCustomizer.SetData(ViewModel.Progress);
                FavouriteImageUpcomingExams.SetFavoriteColoredIcon(ViewModel.IsFavorite);
            });
        }
    }
}
