/*
 * Shows one tutor in a timetable list by binding the staff member's name with title to a single
 * text view, one way.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Dto;

namespace CaldaTia.Droid.Views.Timetable
{
    public class TutorsItemView : ReactiveViewHost<StaffDtoViewModel>
    {
        public TextView TutorNameWithTitle { get; private set; }

        public TutorsItemView(StaffDtoViewModel viewModel, Context ctx, ViewGroup parent)
            : base(ctx, Resource.Layout.tutorItemView, parent, attachToRoot: false)
        {
            ViewModel = viewModel;

            // FullnameWithTitle is used here instead of Fullname, so the row shows the tutor's
            // title along with the name.
            this.OneWayBind(ViewModel, x => x.FullnameWithTitle, x => x.TutorNameWithTitle.Text);
        }
    }
}
