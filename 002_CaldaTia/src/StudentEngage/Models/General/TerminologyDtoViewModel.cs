/*
 * Mutable terminology view model whose five string properties carry [Reactive], so ReactiveUI.Fody
 * weaves change notifications into their setters.
 */
using ReactiveUI.Fody.Helpers;
using ReactiveUI;

namespace StudentEngage.Models.General
{
    public class TerminologyDtoViewModel: ReactiveObject
    {
        [Reactive]
        public string Defaultfieldname { get; set; }
        [Reactive]
        public string Marketfieldname { get; set; }
        [Reactive]
        public string Localefieldname { get; set; }
        [Reactive]
        public string Alternativefieldname { get; set; }
        [Reactive]
        public string Language { get; set; }
    }
}
