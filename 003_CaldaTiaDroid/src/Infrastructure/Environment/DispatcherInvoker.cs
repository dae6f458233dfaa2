/*
 * Runs the given action on the UI thread of whichever activity CrossCurrentActivity currently
 * reports.
 */
using System;
using Plugin.CurrentActivity;
using CaldaTia.Core.Environment;

namespace CaldaTia.Droid.Infrastructure.Environment
{
    public class DispatcherInvoker : IDispatcherInvoker
    {
        public void Invoke(Action a)
        {
            CrossCurrentActivity.Current.Activity.RunOnUiThread(a);
        }
    }
}
