using Android.Widget;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// Fills a container with a name, a description, and a status line; with a status label the
    /// line reads "label: status".
    /// </summary>
    public class NameStatusControlCustomizer
    {
        private readonly TextView _name;
        private readonly TextView _description;
        private readonly TextView _status;

        public NameStatusControlCustomizer(LinearLayout container)
        {
            var views = ContainerTextViews.Get(container, 3);
            _name = views[0];
            _description = views[1];
            _status = views[2];
        }

        public void SetData(string name, string description, string status, string statusLabel = null)
        {
            _name.Text = name ?? string.Empty;
            ContainerTextViews.SetTextOrHide(_description, description);
            var statusText = string.IsNullOrWhiteSpace(statusLabel) || string.IsNullOrWhiteSpace(status) ? status : statusLabel + ": " + status;
            ContainerTextViews.SetTextOrHide(_status, statusText);
        }
    }
}
