/*
 * Shows one study goal with course name, description and status, an optional calendar date, and a
 * radial progress marker. SetValues rebuilds all of this from the view model. It runs once when
 * ViewModel is set and again each time this view host raises Changed. No per-property bindings are
 * used.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Extensions;
using Color = Android.Graphics.Color;

namespace CaldaTia.Droid.Views
{
    public class StudyGoalItemView : ReactiveViewHost<StudyGoalDtoViewModel>
    {
        private RadialProgressWithImage RadialControlStudyGoals { get; set; }
        private LinearLayout CalendarDateStudyGoals { get; set; }

        /// <summary>
        /// Auto-wire-up is requested through the final true, and SetValues relies on both private
        /// properties being filled from the layout.
        /// </summary>
        public StudyGoalItemView(StudyGoalDtoViewModel viewModel, Context ctx, ViewGroup parent) : base(ctx, Resource.Layout.study_goals_item_viewresult, parent,false,true)
        {
            this.ViewModel = viewModel;
            // The first subscription fills the view at once, and the second repeats the fill on
            // every change notification the host raises.
            this.WhenAnyValue(x => x.ViewModel).Subscribe(x => { this.SetValues();  });
            this.Changed.Subscribe(x => { this.SetValues(); });
        }

        private void SetValues()
        {
            // New customizer objects are made on each call; the name and status control is looked
            // up by id in the inflated view instead of through a property.
            var nameStatusControlCustomizer = new NameStatusControlCustomizer(base.View.FindViewById<LinearLayout>(Resource.Id.NameStatusControlStudyGoals));
            nameStatusControlCustomizer.SetData(ViewModel.CourseName, ViewModel.Description, ViewModel.StatusDisplayString);

            var calendarDateStudyGoalsCustomizer = new CalendarDateCustomizer(CalendarDateStudyGoals);

            var hasDate = ViewModel.DisplayDateTime.HasValue;

            // The calendar block is hidden when DisplayDateTime is null, and its data is set only
            // when a date exists.
            CalendarDateStudyGoals.SetVisibility(hasDate);
            if (hasDate)
            {
                calendarDateStudyGoalsCustomizer.SetData(ViewModel.DisplayDateTime.Value, ViewModel.CompletionStatusDisplayString);
            }

            RadialControlStudyGoals.IsEnabled = ViewModel.IsCompleted;
            // Progress is all or nothing: 100 when completed and 0 otherwise, with the control
            // enabled only when completed.
            RadialControlStudyGoals.ProgressPercent = ViewModel.IsCompleted ? 100 : 0;

            if (ViewModel.IsCompleted)
            {
                // The grey colour filter is applied only in the completed case, and nothing here
                // clears it.
                this.RadialControlStudyGoals.Image.SetColorFilter(Color.ParseColor("#8e8e93"));
            }
        }

    }
}
