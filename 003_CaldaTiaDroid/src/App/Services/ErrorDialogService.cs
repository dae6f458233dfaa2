using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Environment;
using CaldaTia.Localization.Resources;
using CaldaTia.Network;

namespace CaldaTia.Droid.Platform
{
    /// <summary>
    /// Shows a failed server call's error in a dialog: no connection, or the server's message (a
    /// general server error when it gave none). True when the user acknowledged it.
    /// </summary>
    public class ErrorDialogService : IErrorDialogService
    {
        public async Task<bool> ShowError(ServerResponse response)
        {
            var message = response?.ResponseCode == ResponseStatusCode.NoNetwork
                ? AppResources.NoInternetConnection
                : string.IsNullOrEmpty(response?.ErrorMessage) ? AppResources.ErrorContactingServer : response.ErrorMessage;

            return await AppEnvironment.Current.DialogService.ShowOk(AppResources.Error, message) == DialogResult.Positive;
        }
    }
}
