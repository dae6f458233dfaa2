using Android.Widget;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// The text views a customizer shows in an (initially empty) container: made and added the
    /// first time, and found again by position when another customizer is made for the same
    /// container (rows are re-customized on every view model change).
    /// </summary>
    internal static class ContainerTextViews
    {
        public static TextView[] Get(LinearLayout container, int count)
        {
            var result = new TextView[count];
            for (var i = 0; i < count; i++)
            {
                if (container.GetChildAt(i) is TextView existing)
                {
                    result[i] = existing;
                }
                else
                {
                    result[i] = new TextView(container.Context);
                    container.AddView(result[i]);
                }
            }
            return result;
        }

        public static void SetTextOrHide(TextView textView, string text)
        {
            textView.Text = text ?? string.Empty;
            textView.Visibility = string.IsNullOrWhiteSpace(text) ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible;
        }
    }
}
