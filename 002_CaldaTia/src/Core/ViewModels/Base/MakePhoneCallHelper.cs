using System;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel.Communication;
using CaldaTia.Core.Environment;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Base
{
    public static class MakePhoneCallHelper
    {
        /// <summary>
        /// Opens the phone's dialer with the number. A blank number does nothing; a phone that
        /// cannot dial shows an error instead.
        /// </summary>
        public static async Task PlacePhoneCall(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
            {
                return;
            }

            try
            {
                PhoneDialer.Open(number.Trim());
            }
            catch (Exception ex)
            {
                AppEnvironment.Current.AnalyticsService.TrackException(ex);
                await AppEnvironment.Current.DialogService.ShowError(AppResources.ErrorMessage);
            }
        }
    }
}
