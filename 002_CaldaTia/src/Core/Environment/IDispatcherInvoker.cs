/*
 * Declares a single Invoke taking an Action; the contract sets no thread or timing.
 */
using System;

namespace CaldaTia.Core.Environment
{
    public interface IDispatcherInvoker
    {
        void Invoke(Action a);
    }
}
