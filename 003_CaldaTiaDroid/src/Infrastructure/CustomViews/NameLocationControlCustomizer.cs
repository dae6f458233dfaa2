using Android.Widget;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// Fills a container with a name, its type, and a location (hidden when there is none).
    /// </summary>
    public class NameLocationControlCustomizer
    {
        private readonly TextView _name;
        private readonly TextView _type;
        private readonly TextView _location;

        public NameLocationControlCustomizer(LinearLayout container)
        {
            var views = ContainerTextViews.Get(container, 3);
            _name = views[0];
            _type = views[1];
            _location = views[2];
        }

        public void SetData(string name, string type, string location)
        {
            _name.Text = name ?? string.Empty;
            ContainerTextViews.SetTextOrHide(_type, type);
            ContainerTextViews.SetTextOrHide(_location, location);
        }
    }
}
