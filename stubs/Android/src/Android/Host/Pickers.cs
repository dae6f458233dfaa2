// Stand-in for the phone's pickers: the camera, the gallery and the file chooser that an app opens
// with StartActivityForResult (ACTION_IMAGE_CAPTURE, ACTION_PICK, ACTION_GET_CONTENT,
// ACTION_OPEN_DOCUMENT, alone or in a chooser), and Plugin.Media's. The open picker waits until the
// Device answers it with a file of this machine (the camera "takes" that file: it is copied where the
// app asked the photo to go) or cancels it.
using System;
using System.IO;
using Android.App;
using Android.Content;

namespace Android.Host
{
    public static class Pickers
    {
        private static (string What, Action<string> Answer)? _open;

        /// <summary>What the open picker picks ("camera", "gallery image/*", "files */*"), or null.</summary>
        public static string Open => _open?.What;

        /// <summary>Opens a picker; answer gets the chosen file's full path, or null when it is cancelled.</summary>
        public static void Show(string what, Action<string> answer) => _open = (what, answer);

        /// <summary>Answers the open picker with a file (null: cancels it); false when none is open.</summary>
        public static bool Answer(string path)
        {
            if (_open is not { } open) return false;
            _open = null;
            open.Answer(path);
            return true;
        }

        internal static void Reset() => _open = null;

        /// <summary>Opens the picker an intent started for a result asks for; false when it asks for none.</summary>
        internal static bool TryOpen(Intent intent, int requestCode, Activity caller)
        {
            var target = intent.Action == Intent.ActionChooser ? intent.Extras?.Get(Intent.ExtraIntent) as Intent ?? intent : intent;
            string what = target.Action switch
            {
                Android.Provider.MediaStore.ActionImageCapture => "camera",
                Intent.ActionPick => "gallery " + target.Type,
                Intent.ActionGetContent or Intent.ActionOpenDocument => "files " + target.Type,
                _ => null
            };
            if (what == null) return false;
            Show(what, path =>
            {
                Intent data = null;
                if (path != null && target.Action == Android.Provider.MediaStore.ActionImageCapture)
                {
                    var output = ((Android.Net.Uri)target.Extras?.Get(Android.Provider.MediaStore.ExtraOutput))?.LocalPath;
                    if (output != null) File.Copy(path, output, true);
                }
                else if (path != null)
                {
                    data = new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(path)));
                }
                if (caller.IsDestroyed) return;
                caller.QueueResult(requestCode, path != null ? Result.Ok : Result.Canceled, data);
                if (caller.State == ActivityState.Resumed)
                {
                    caller.PerformPause();
                    caller.PerformResume();
                }
            });
            return true;
        }
    }
}
