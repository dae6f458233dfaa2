// Stand-in for Microsoft.Maui.ApplicationModel.Communication.PhoneDialer (Microsoft.Maui.Essentials).
// On Android, Open starts the phone app's dialer with the number filled in. The stand-in phone has no
// dialer: the number is checked as the platform checks it and the dial request is written to standard
// error (and kept in LastOpenedNumber for the Device to show).
using System;

namespace Microsoft.Maui.ApplicationModel.Communication
{
    public static class PhoneDialer
    {
        /// <summary>The number the dialer was last opened with; null before the first call.</summary>
        public static string LastOpenedNumber { get; private set; }

        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));

            LastOpenedNumber = number;
            Console.Error.WriteLine($"[PhoneDialer] dialler opened with {number}");
        }
    }
}
