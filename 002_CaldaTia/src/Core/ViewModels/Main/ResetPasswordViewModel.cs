/*
 * Sets up the password-reset screen: the toolbar title comes from the localized Password resource
 * and the top-left button shows a back arrow.
 */
using ReactiveUI;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Refit;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Main
{
    public class ResetPasswordViewModel : ViewModelBase
    {
        public ResetPasswordViewModel()
        {
            ToolBarTitle = AppResources.Password;
            TopLeftButtonState = TopLeftButtonState.Back;
        }
    }
}
