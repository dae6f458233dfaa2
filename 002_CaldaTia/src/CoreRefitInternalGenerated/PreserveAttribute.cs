/*
 * Declares an internal marker attribute for classes, structs, enums, interfaces, delegates,
 * constructors, methods, properties, fields and events, hidden from editor completion and excluded
 * from code coverage.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

// ReSharper disable once CheckNamespace
namespace CaldaTia.CoreRefitInternalGenerated
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
    [ExcludeFromCodeCoverage]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class PreserveAttribute : Attribute
    {
#pragma warning disable CS1591
        /// <summary>
        /// AllMembers and Conditional are plain fields set through named arguments, e.g.
        /// [Preserve(AllMembers = true)]; nothing in this class reads them.
        /// </summary>
        public bool AllMembers;
        public bool Conditional;
#pragma warning restore CS1591
    }
}
