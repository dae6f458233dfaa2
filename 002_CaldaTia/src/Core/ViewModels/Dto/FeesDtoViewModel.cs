using System;
using System.Globalization;
using ReactiveUI;
using StudentEngage.Models.Dtos.Prospectus;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// One fee of a course, read-only, with its amount formatted in the current culture's currency.
    /// </summary>
    public class FeesDtoViewModel : ReactiveObject
    {
        public string SmsFeesId { get; }
        public string Code { get; }
        public string Description { get; }
        public double Value { get; }
        public DateTime? DueDateTime { get; }

        public string ValueDisplay => Value.ToString("C", CultureInfo.CurrentCulture);

        public FeesDtoViewModel(FeesDTO f)
        {
            SmsFeesId = f.SmsFeesId;
            Code = f.Code;
            Description = f.Description;
            Value = f.Value;
            // Only fees with a due date carry one.
            DueDateTime = (f as DueDateFeesDTO)?.DueDateTime;
        }
    }
}
