/*
 * Gives generic view models static shortcuts to the current AppEnvironment's TorrarelApi,
 * navigation service and two dialog services, so subclasses need not be handed them. Each getter
 * reads AppEnvironment.Current again on every access, so it returns whatever environment is
 * current at the moment of the call.
 */
using System;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.NavigationParameters;

namespace CaldaTia.Core.ViewModels.Base
{
    public class MappedViewModel<TViewModel, TSource> : ReactiveObject
    {
        protected static TorrarelApi TorrarelApi
        {
            get { return AppEnvironment.Current.TorrarelApi; }
        }

        protected static AppEnvironment Environment
        {
            get { return AppEnvironment.Current; }
        }

        protected static INavigationService NavigationService
        {
            get { return Environment.NavigationService; }
        }

        protected static IDialogService DialogService
        {
            get { return Environment.DialogService; }
        }

        protected static IDialogService LangDialogService
        {
            get { return Environment.LangDialogService; }
        }
    }
}
