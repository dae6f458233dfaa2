// Stand-in for Android.Runtime attributes and handle types (Mono.Android): [GeneratedEnum], [Register],
// JniHandleOwnership (the (IntPtr, JniHandleOwnership) constructors Java-bound classes declare).
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public enum JniHandleOwnership { DoNotTransfer = 0 }
}
