/*
 * Shows one staff member as a contact row by inflating the tutor contact layout and showing the
 * member's full name, read-only, in one text view.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Dto;

namespace CaldaTia.Droid.Views.StudyRoute
{
    public class ContactTutorsItemView : ReactiveViewHost<StaffDtoViewModel>
    {
        public TextView TutorsMemberFullname { get; private set; }

        public ContactTutorsItemView(StaffDtoViewModel viewModel,
                                    Context ctx,
                                    ViewGroup parent)
            : base(ctx, Resource.Layout.contactTutorItemView, parent, attachToRoot: false)
        {
            ViewModel = viewModel;
            // The binding only runs one way, from Fullname to the label, so the view never writes
            // back to the view model.
            this.OneWayBind(ViewModel, x => x.Fullname, x => x.TutorsMemberFullname.Text);
        }
    }
}
