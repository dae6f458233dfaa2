/*
 * Lets a .NET value of any type travel where an Android API expects a Java.Lang.Object, through
 * the settable Obj property.
 */
using Java.Lang;

namespace CaldaTia.Droid.Adapters
{
    public class JavaObjectWrapper<T> : Java.Lang.Object
    {
        public T Obj { get; set; }
    }
}
