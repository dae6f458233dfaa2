/*
 * Stacks a determinate progress bar and an icon in one frame, the icon added last so it draws over
 * the ring. The percent setter clamps the value and copies it into the bar and the spoken
 * description; the enabled setter passes one flag to the frame and both children.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// A ring showing a percentage around an icon. ProgressPercent is kept within 0..100;
    /// IsEnabled marks a finished item (the ring and icon show as enabled).
    /// </summary>
    public class RadialProgressWithImage : FrameLayout
    {
        private readonly ProgressBar _progressBar;
        private int _progressPercent;

        public ImageView Image { get; }

        public RadialProgressWithImage(Context context) : this(context, null)
        {
        }

        public RadialProgressWithImage(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // With Max at 100, Progress can take the percentage as it is, with no scaling.
            _progressBar = new ProgressBar(context) { Indeterminate = false, Max = 100 };
            Image = new ImageView(context);
            Image.SetImageResource(Resource.Drawable.iconShape);
            AddView(_progressBar);
            AddView(Image);
        }

        public int ProgressPercent
        {
            get => _progressPercent;
            set
            {
                // Clamping example: -5 becomes 0, 130 becomes 100 and 42 stays 42, so a screen
                // reader then hears "42%".
                _progressPercent = value < 0 ? 0 : value > 100 ? 100 : value;
                _progressBar.Progress = _progressPercent;
                ContentDescription = _progressPercent + "%";
            }
        }

        public bool IsEnabled
        {
            get => Enabled;
            set
            {
                // The children are set one by one because setting Enabled on a parent view does
                // not pass down to its children.
                Enabled = value;
                _progressBar.Enabled = value;
                Image.Enabled = value;
            }
        }
    }
}
