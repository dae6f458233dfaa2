// Stand-in for Android.Manifest.Permission and Android.Resource (the framework's R: android.R.id ...) (Mono.Android).
namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string Camera = "android.permission.CAMERA";
            public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string ReadMediaImages = "android.permission.READ_MEDIA_IMAGES";
            public const string ReadMediaVideo = "android.permission.READ_MEDIA_VIDEO";
        }
    }

    public static class Resource
    {
        /// <summary>
        /// Only eight framework ids are defined in this stub, where Mono.Android defines many;
        /// other names get ids through Lookup.
        /// </summary>
        public static class Id
        {
            public const int Home = 16908332;
            public const int Content = 16908290;
            public const int List = 16908298;
            public const int Empty = 16908292;
            public const int Text1 = 16908308;
            public const int Text2 = 16908309;
            public const int Title = 16908310;
            public const int Icon = 16908294;

            internal static int Lookup(string name) => name switch
            {
                "home" => Home, "content" => Content, "list" => List, "empty" => Empty,
                "text1" => Text1, "text2" => Text2, "title" => Title, "icon" => Icon,
                _ => Android.Host.ResourceRegistry.GetOrAddViewId("android:" + name)
            };
        }

        public static class Layout
        {
            public const int SimpleListItem1 = 17367043;
        }
    }
}
