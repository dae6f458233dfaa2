/*
 * Policy kinds; PrivacyPolicy, not None, is the default zero value.
 */
namespace CaldaTia.Core.ViewModels;

public enum PolicyType
{
    PrivacyPolicy,//0
    TermsAndCondition,//1
    None//2
}
