/*
 * Shows one timetable row through ReactiveUI. WireUpControls fills TimetableCellView from the view
 * whose id matches the property name. SetData must run after ViewModel is set.
 */
using System;
using Android.Views;
using ReactiveUI;
using ReactiveUI.AndroidX;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.ViewHolders
{
    public class TimetableRecyclerViewHolder : ReactiveRecyclerViewViewHolder<TimeTableDtoViewModel>
    {
        public TimetableCellView TimetableCellView { get; set; }

        public TimetableRecyclerViewHolder(View itemView) : base(itemView)
        {
            this.WireUpControls();
        }

        public void SetData(Action<TimeTableDtoViewModel> showDetails)
        {
            TimetableCellView?.SetData(ViewModel);
            // ViewModel is read when the click happens, not when SetData runs.
            ItemView.OnClick(() => showDetails?.Invoke(ViewModel));
        }
    }
}
