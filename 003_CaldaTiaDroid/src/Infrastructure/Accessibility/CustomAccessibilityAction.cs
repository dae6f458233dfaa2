using System.Reactive;
using ReactiveUI;

namespace CaldaTia.Droid.Infrastructure.Accessibility
{
    /// <summary>
    /// An action a screen reader offers on a view: its id, its spoken label and the command it
    /// runs.
    /// </summary>
    public class CustomAccessibilityAction
    {
        public int ID { get; set; }
        public string Description { get; set; }
        public ReactiveCommand<Unit, Unit> ActionCommand { get; set; }
    }
}
