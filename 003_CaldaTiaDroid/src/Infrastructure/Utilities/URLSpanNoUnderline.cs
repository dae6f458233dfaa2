/*
 * Link span that draws without an underline and routes taps. Mailto links open an email chooser,
 * and all other links go to the app's navigation service.
 */
using Android.Text.Style;
using Android.Text;
using Android.Views;
using Android.Content;
using CaldaTia.Core.Environment;
using Android.Net;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    public class URLSpanNoUnderline : URLSpan
    {
        public URLSpanNoUnderline(string url) : base(url)
        {
        }

        public override void UpdateDrawState(TextPaint ds)
        {
            // The base call sets the link color and underline, so the underline is cleared after
            // it.
            base.UpdateDrawState(ds);
            ds.UnderlineText = false;
        }

        public override async void OnClick(View widget)
        {
            if (URL.StartsWith("mailto:"))
            {
                var email = URL.Substring("mailto:".Length);
                // ActionSendto with a bare mailto: URI limits the choices to email apps. The
                // address travels in ExtraEmail.
                var emailIntent = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:"));
                emailIntent.PutExtra(Intent.ExtraEmail, new string[] { email });
                widget.Context.StartActivity(Intent.CreateChooser(emailIntent, AppResources.SendEmailUsing));
                return;
            }

            await AppEnvironment.Current.NavigationService.OpenExternalContentAsync(URL);
        }
    }
}
