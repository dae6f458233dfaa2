using Android.Widget;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// Fills a grades container with two grades, each its display name followed by its code.
    /// Disabled grades (not final yet) show their views disabled.
    /// </summary>
    public class TimeGradeCustomizer
    {
        private readonly TextView _leftDisplay;
        private readonly TextView _leftCode;
        private readonly TextView _rightDisplay;
        private readonly TextView _rightCode;

        public TimeGradeCustomizer(LinearLayout container)
        {
            var views = ContainerTextViews.Get(container, 4);
            _leftDisplay = views[0];
            _leftCode = views[1];
            _rightDisplay = views[2];
            _rightCode = views[3];
        }

        public void SetData(string leftCode, string rightCode, string leftDisplay, string rightDisplay, bool isEnabled)
        {
            _leftDisplay.Text = leftDisplay ?? string.Empty;
            _leftCode.Text = leftCode ?? string.Empty;
            _rightDisplay.Text = rightDisplay ?? string.Empty;
            _rightCode.Text = rightCode ?? string.Empty;
            foreach (var view in new[] { _leftDisplay, _leftCode, _rightDisplay, _rightCode })
                view.Enabled = isEnabled;
        }
    }
}
