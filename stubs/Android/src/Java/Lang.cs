// Stand-in for Java.Lang (Mono.Android): Object, Class, Throwable/Exception, OutOfMemoryError, ICharSequence.
// A Java.Lang.Object here is a plain .NET object; one made from a string/int/bool/long (as View.Tag
// assignments do) keeps that value and gives it back through the explicit conversions.
using System;

namespace Java.Lang
{
    public interface ICharSequence : IEnumerable<char>
    {
        /// <summary>
        /// Only Length and ToString are declared here; Mono.Android's ICharSequence also has CharAt
        /// and SubSequence.
        /// </summary>
        int Length();
        string ToString();
    }

    public class Object : IDisposable
    {
        private readonly object _value;

        public Object() { }
        protected Object(object value) { _value = value; }

        public bool IsDisposed { get; private set; }

        public void Dispose() { Dispose(true); IsDisposed = true; GC.SuppressFinalize(this); }
        /// <summary>
        /// Nothing is released here, unlike Mono.Android, where disposing a Java.Lang.Object frees
        /// its Java reference.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }

        public override string ToString() => _value != null ? Convert.ToString(_value, System.Globalization.CultureInfo.InvariantCulture) : base.ToString();
        public override bool Equals(object obj) => _value != null ? obj is Object o && Equals(_value, o._value) : ReferenceEquals(this, obj);
        public override int GetHashCode() => _value != null ? _value.GetHashCode() : base.GetHashCode();

        public static implicit operator Object(string value) => value == null ? null : new Object(value);
        public static implicit operator Object(int value) => new Object(value);
        public static implicit operator Object(long value) => new Object(value);
        public static implicit operator Object(bool value) => new Object(value);
        public static implicit operator Object(double value) => new Object(value);
        public static explicit operator int(Object value) => Convert.ToInt32(value._value, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>A Java class handle; here it wraps the .NET type.</summary>
    public sealed class Class : Object
    {
        public Type Type { get; }
        private Class(Type type) { Type = type; }
        public static Class FromType(Type type) => new Class(type);
    }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception inner) : base(message, inner) { }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, System.Exception inner) : base(message, inner) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, System.Exception inner) : base(message, inner) { }
    }

    public class Error : Throwable
    {
        public Error() { }
    }

    public class OutOfMemoryError : Error
    {
        public OutOfMemoryError() { }
    }
}
