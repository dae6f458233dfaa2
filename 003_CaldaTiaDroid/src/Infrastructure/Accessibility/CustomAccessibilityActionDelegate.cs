using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using AndroidX.Core.View;
using AndroidX.Core.View.Accessibility;
using CaldaTia.Core.Extensions;

namespace CaldaTia.Droid.Infrastructure.Accessibility
{
    /// <summary>
    /// Offers the given actions to screen readers on the host view and runs the matching command
    /// when one is performed; other actions are left to the default handling.
    /// </summary>
    public class CustomAccessibilityActionDelegate : AccessibilityDelegateCompat
    {
        private readonly List<CustomAccessibilityAction> _actions;

        public CustomAccessibilityActionDelegate(List<CustomAccessibilityAction> actions)
        {
            _actions = actions ?? new List<CustomAccessibilityAction>();
        }

        public override void OnInitializeAccessibilityNodeInfo(View host, AccessibilityNodeInfoCompat info)
        {
            base.OnInitializeAccessibilityNodeInfo(host, info);
            foreach (var action in _actions)
            {
                info.AddAction(new AccessibilityNodeInfoCompat.AccessibilityActionCompat(action.ID, action.Description));
            }
        }

        public override bool PerformAccessibilityAction(View host, int action, Bundle args)
        {
            var match = _actions.FirstOrDefault(a => a.ID == action);
            if (match?.ActionCommand != null)
            {
                match.ActionCommand.ExecuteCommand();
                return true;
            }
            return base.PerformAccessibilityAction(host, action, args);
        }
    }
}
