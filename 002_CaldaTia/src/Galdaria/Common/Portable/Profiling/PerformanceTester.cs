/*
 * Disposable type exposing a Stopwatch's elapsed milliseconds; the constructor accepts a label
 * text, and a Stopwatch reports 0 until it is started.
 */
using System;
using System.Diagnostics;

namespace Galdaria.Common.Portable.Profiling
{
    public class PerformanceTester : IDisposable
    {
        private readonly string _text;
        private readonly Stopwatch _stopwatch= new Stopwatch();
        public long ElapsedMilliseconds => _stopwatch.ElapsedMilliseconds;
        public PerformanceTester(string text)
        {
        }

        #region IDisposable  

        public void Dispose()
        {
        }

        #endregion IDisposable
    }
}
