/*
 * Inflates the tutor list row layout for one staff view model and shows that staff member's full
 * name in the row's text view.
 */
using System.Reactive.Linq;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using ReactiveUI;
using CaldaTia.Core.Views;
using CaldaTia.Core.ViewModels.Dto;

namespace CaldaTia.Droid.Activities.ContactTutors
{
    public class ContactTutorsItemView : ReactiveViewHost<StaffDtoViewModel>
    {
        public TextView TutorsMemberFullname { get; private set; }

        public ContactTutorsItemView(StaffDtoViewModel viewModel, Context ctx, ViewGroup parent) : base(ctx, Resource.Layout.TutorsListElement, parent, false, true)
        {
            ViewModel = viewModel;
            // One-way binding: later Fullname changes update the text; nothing typed into the view
            // flows back.
            this.OneWayBind(ViewModel, x => x.Fullname, x => x.TutorsMemberFullname.Text);
        }
    }
}
