// Stand-in for Android.Runtime.ResourceIdManager (Xamarin.Android / .NET for Android runtime).
// On a phone it copies the app's final resource ids into the Resource classes of referenced
// libraries. Here every Resource class is generated with its final ids at build time, so there is
// nothing to copy and the call does nothing.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
