/*
 * Holds one selectable language for binding. Each property raises change notifications, so the
 * view updates when the selection changes.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace CaldaTia.Shared.ViewModels.Dto.Localization
{
    public class LanguageDto : ReactiveObject
    {
        [Reactive] public string LangaugeCode { get; set; }
        [Reactive] public string  Name { get; set; }

        [Reactive] public bool IsSelected { get; set; }
    }
}
