using System;
using System.Diagnostics;

namespace CaldaTia.Core.Helper;

/// <summary>
/// Debug output. Write goes to the debug listeners; BreakAndLog also stops in an attached debugger.
/// </summary>
public static class Dbg
{
    public static void Write(string message)
    {
        Debug.WriteLine(message);
    }

    /// <summary>
    /// Logs the exception with its stack trace and breaks when a debugger is attached; never throws.
    /// </summary>
    public static void BreakAndLog(Exception exception)
    {
        Write($"EXCEPTION {exception?.GetType().FullName}: {exception?.Message}\n{exception?.StackTrace}");
        if (Debugger.IsAttached)
        {
            Debugger.Break();
        }
    }
}
