using System;
using ReactiveUI;

namespace CaldaTia.Droid.Activities.Support
{
    /// <summary>
    /// The bindings of the new-enquiry screen (the rest of the class is LogEnquiryActivity.cs): the
    /// chosen category and the enquiry text follow the view model, the category row opens the
    /// category picker and the submit button sends the enquiry.
    /// </summary>
    public partial class LogEnquiryActivity
    {
        private void SetBindings()
        {
            this.WhenAnyValue(x => x.ViewModel.ToolBarTitle)
                .Subscribe(title => Title = title);
            this.OneWayBind(ViewModel, vm => vm.SelectedCategory, v => v.CategoryListTextView.Text);
            this.Bind(ViewModel, vm => vm.EnquiryBody, v => v.EnquiryEditText.Text);
            this.BindCommand(ViewModel, vm => vm.NavigateToSelectCategoryCommand, v => v.CategoryListLinearLayout);
            this.BindCommand(ViewModel, vm => vm.SubmitEnquiryCommand, v => v.SubmitEnquiryButton);
        }
    }
}
