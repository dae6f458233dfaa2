/*
 * Rebuilds the screen each time IsDataLoaded changes, and once on subscribing. It shows one
 * tappable text row per enquiry in Items, in the form "Open day (Visit: Booked)", and a tap passes
 * that enquiry to ShowEnquiry.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using ReactiveUI;
using CaldaTia.Core.ViewModels;

namespace CaldaTia.Droid.Activities.StudentView
{
    /// <summary>My admissions enquiries; a tap opens the enquiry's link.</summary>
    [Activity(Label = "Enquiries", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EnquiriesActivity : StudentViewActivityBase<EnquiriesViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState, new EnquiriesViewModel());
            this.WhenAnyValue(x => x.ViewModel.IsDataLoaded).Subscribe(_ =>
            {
                // Clearing first stops a reload from adding the rows twice.
                Clear();
                foreach (var enquiry in ViewModel.Items)
                    AddText($"{enquiry.Description} ({enquiry.Type}: {enquiry.Status})", () => ViewModel.ShowEnquiry(enquiry));
            });
        }
    }
}
