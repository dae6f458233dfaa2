/*
 * Implements the Splat logger by routing every overload to Write(message, level), which drops the
 * exception and type arguments.
 */
using System;
using Splat;

namespace CaldaTia.Core.Environment
{
    public class Logger : ILogger
    {
        public void Write(Exception exception, string message, LogLevel logLevel)
        {
            Write(message, logLevel);
        }

        public void Write(Exception exception, string message, Type type, LogLevel logLevel)
        {
            Write(message, logLevel);
        }

        public void Write(string message, Type type, LogLevel logLevel)
        {
            Write(message, logLevel);
        }

        public LogLevel Level { get; set; }


        public void Write(string message, LogLevel logLevel)
        {
            switch (logLevel)
            {
                default:
                    // Messages below the configured Level return early; messages at or above it
                    // reach the end of the method.
                    if (Level > logLevel)
                    {
                        return;
                    }
                    break;
            }
        }
    }
}
