// Stand-in for Microsoft.Maui.ApplicationModel.Communication.PhoneDialer (Microsoft.Maui.Essentials).
// On Android, Open starts the phone app's dialer with the number filled in: an ACTION_DIAL intent for
// tel:NUMBER from the activity on top, which the stand-in phone records as an intent for another app.
using System;
using Android.Content;
using Android.Host;

namespace Microsoft.Maui.ApplicationModel.Communication
{
    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));

            var from = ActivityHost.Current ?? throw new InvalidOperationException("No activity to open the dialer from.");
            from.StartActivity(new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + number.Trim())));
        }
    }
}
