/*
 * Base for binders that attach behaviour to Android views. It gives subclasses the current context
 * and activity, the API client, and the app environment's navigation and dialog services.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Plugin.CurrentActivity;
using System;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Droid.ActionBinders.Base
{
    public abstract class BaseActionBinder
    {
        protected Context Context => CrossCurrentActivity.Current.Activity ?? Application.Context;
        /// <summary>
        /// Unlike Context, this is read once when the binder is built, so it can be null or can
        /// refer to an earlier activity.
        /// </summary>
        protected Activity Activity = CrossCurrentActivity.Current.Activity;
        protected TorrarelApi Api => AppEnvironment.Current.TorrarelApi;

        protected static AppEnvironment Environment => AppEnvironment.Current;

        protected static INavigationService NavigationService => Environment.NavigationService;

        protected static IDialogService DialogService => Environment.DialogService;

        protected static IDialogService LangDialogService => Environment.LangDialogService;

        public void AddClickAction(View view, Action action)
        {
            // A null view is skipped. Each call adds one more handler, so binding the same view
            // twice runs both actions on every click.
            if (view != null)
            {
                view.Click += (s, e) =>
                {
                    action.Invoke();
                };
            }
        }
    }
}
