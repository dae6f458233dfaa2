/*
 * Bundles a menu icon, display text and a command; setting the resource string also sets
 * DisplayText, and UpdateLocalizedText copies the stored resource string back into it.
 */
using ReactiveUI;

namespace CaldaTia.Core.Common
{
    public class ReactiveMenuItem : ReactiveObject
   {
       public string Icon { get; set; }

       private string displayTextResourceString;

       public string DisplayText { get; private set; }

       public string DisplayTextResourceString
       {
          get => displayTextResourceString;
          set
          {
             displayTextResourceString = value;
             DisplayText = value;
          }
       }

       public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> Command { get; set; }

       public void UpdateLocalizedText()
       {
          DisplayText = displayTextResourceString;  
       }
   }
}
