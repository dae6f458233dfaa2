// Stand-in for ReactiveUI.Fody (ReactiveUI.Fody.Helpers.ReactiveAttribute): marks an auto-property
// of a ReactiveObject whose setter the in-solution weaver (stubs/ReactiveUI.Fody/Weaver) rewrites
// to set its backing field through RaiseAndSetIfChanged.
using System;

namespace ReactiveUI.Fody.Helpers
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed class ReactiveAttribute : Attribute
    {
    }
}
