/*
 * Shows a dialog of picture sources, each starting another activity under its own request code.
 * The caller then passes the activity result back to GetResult, which turns it into a list of
 * URIs. GetResultAsPaths goes one step further: it copies each URI into the upload folder and
 * wraps the saved path as an attachment. ShowDialog must come first, because it creates the
 * instance that handles the result. A separate static helper turns a file into a Base64 string.
 */
using Android.App;
using Android.Content;
using Android.Net;
using System.Collections.Generic;
using System.Threading.Tasks;
using CaldaTia.Core.Attachments;
using AndroidX.Core.Content;
using Java.IO;
using Microsoft.AppCenter.Crashes;
using CaldaTia.Localization.Resources;
using File = Java.IO.File;
using Uri = Android.Net.Uri;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    public class ImagePickerHelper
    {
        /// <summary>
        /// These request codes are given to the launched activities and compared again in GetResult
        /// to tell a camera result from a picker result.
        /// </summary>
        public enum RequestCodes
        {
            AddPhotoFromCamera = 10001,
            AddPhotoFromGallery = 10002,
            AddFiles = 10003,
        }

        private TorrarelDialog _imageDialog;

        /// <summary>
        /// With fileAttachments the dialog has four options, including choosing a document; without
        /// it, only camera, gallery and cancel. The multiple flag is passed on to the gallery and
        /// file pickers.
        /// </summary>
        public static ImagePickerHelper ShowDialog(Activity activity, bool multiple, bool fileAttachments = false)
        {
            ImagePickerHelper imagePicker = new ImagePickerHelper();
            imagePicker._imageDialog = fileAttachments ? new TorrarelDialog(new[]
            {
                new TorrarelDialogOption(AppResources.TakePhoto, (_) =>
                {
                    CameraUtils.TakePhoto(activity, (int)RequestCodes.AddPhotoFromCamera, AppResources.PhotoPrefix);
                }),
                new TorrarelDialogOption(AppResources.ChooseExistingPhoto, (_) =>
                {
                    ImagePickerUtil.SelectFromGallery(activity, (int)RequestCodes.AddPhotoFromGallery, multiple);
                }),
                new TorrarelDialogOption(AppResources.ChooseDocument, (_) =>
                {
                    FilePickerUtil.SelectFile(activity, (int)RequestCodes.AddFiles, multiple);
                }),
                new TorrarelDialogOption(AppResources.Cancel,
                    TorrarelDialog.CloseDialog())
            }) : new TorrarelDialog(new[]
            {
                new TorrarelDialogOption(AppResources.TakePhoto, (_) =>
                {
                    CameraUtils.TakePhoto(activity, (int)RequestCodes.AddPhotoFromCamera, AppResources.PhotoPrefix);
                }),
                new TorrarelDialogOption(AppResources.ChooseExistingPhoto, (_) =>
                {
                    ImagePickerUtil.SelectFromGallery(activity, (int)RequestCodes.AddPhotoFromGallery, multiple);
                }),
                new TorrarelDialogOption(AppResources.Cancel,
                    TorrarelDialog.CloseDialog())
            });
            imagePicker._imageDialog.Show();
            return imagePicker;
        }

        /// <summary>
        /// An empty list comes back when no file was collected or when storage permission is off.
        /// Otherwise there is one attachment per URI, in the order GetResult returned them. The
        /// attachmentType value is passed to GetResult as its request code.
        /// </summary>
        public async Task<List<Attachments>> GetResultAsPaths(Activity activity, int attachmentType, Result resultCode, Intent data, int size = 800)
        {
            List<Uri> files = GetResult(activity, attachmentType, resultCode, data);

            List<Attachments> attachments = new List<Attachments>();

            if (files == null)
            {
                return attachments;
            }

            // Permission is checked only after the result is read, so files the user already chose
            // are dropped if permission is missing.
            if (!PermissionUtils.StoragePermissionEnabled(activity))
            {
                return attachments;
            }

            foreach (var file in files)
            {
                // Each save is awaited before the next one starts, so the files are handled one at
                // a time. The size value, 800 by default, is passed through to ImageUtils.
                var path = await ImageUtils.SaveImageUriToUploadFolder(activity, file, size, attachmentType);
                attachments.Add(new Attachments(path, attachmentType));
            }
            return attachments;
        }

        /// <summary>
        /// Returns null for a null filename or for any read or encode error, which is reported to
        /// Crashes. As an example, a 3-byte file becomes 4 Base64 characters.
        /// </summary>
        public static string FilePathToBase64Image(string filename)
        {
            if (filename == null)
            {
                return null;
            }
            try
            {
                return System.Convert.ToBase64String(System.IO.File.ReadAllBytes(filename));
            }
            catch (System.Exception e)
            {
                Crashes.TrackError(e);
                return null;
            }
        }

        /// <summary>
        /// To be used in OnActivityResult
        /// </summary>
        /// <param name="requestCode">The request code given to the OnActivityResult method</param>
        /// <param name="resultCode">The result code given to the OnActivityResult method</param>
        /// <param name="data">The data given to the OnActivityResult method</param>
        /// <returns>Returns the files that were taken by the camera or chosen from the gallery, or an empty list if there is no data or the result code is not OK</returns>
        public List<Uri> GetResult(Activity activity, int requestCode, Result resultCode, Intent data)
        {
            // For any other request code, or a result that is not Ok, this list stays empty.
            List<Uri> files = new List<Uri>();
            // The camera branch checks resultCode but not data; the photo is taken from the
            // file the camera call prepared.
            if (requestCode == (int)RequestCodes.AddPhotoFromCamera && resultCode == Result.Ok)
            {
                File filePath = CameraUtils.ProcessCameraPhotoResult(activity);
                // The camera file is turned into a content URI through the FileProvider whose
                // authority is the package name plus ".fileprovider". This authority has to match
                // the provider the app declares.
                Uri file = FileProvider.GetUriForFile(activity, activity.ApplicationContext.PackageName + ".fileprovider", filePath);
                files.Add(file);
            }
            else if (data != null && resultCode == Result.Ok)
            {
                // A multi-select result puts its URIs in ClipData, which are read in index order;
                // a single pick uses data.Data.
                if (data.ClipData != null)
                {
                    for (int i = 0; i < data.ClipData.ItemCount; i++)
                    {
                        Uri file = data.ClipData.GetItemAt(i).Uri;
                        files.Add(file);
                    }
                }
                else
                {
                    Uri file = data.Data;
                    files.Add(file);
                }
            }
            return files;
        }
    }
}
