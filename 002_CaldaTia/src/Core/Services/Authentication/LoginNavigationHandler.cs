/*
 * Opens the login view that matches an institution's authentication provider and passes the
 * institution id along.
 */
using StudentEngage.Models.Dtos.Institutions;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.NavigationParameters;

namespace CaldaTia.Core.Services.Authentication
{
    public static class LoginNavigationHandler
    {
        private static INavigationService NavigationService => AppEnvironment.Current.NavigationService;

        public static void Handle(InstitutionDTO institution)
        {
            // The string comparison is exact and case-sensitive, so only "OPENID" and "EDGE" open
            // the OpenID login. Any other code, null included, goes to the standard login page.
            if(institution.AuthenticationProviderCode == "OPENID" || institution.AuthenticationProviderCode == "EDGE"){
                var navigationParameter = new LoginOpenIdNavigationParameter
                {
                    InstitutionId = institution.Id,
                };
                NavigationService.NavigateTo(AppPage.LoginOpenId, navigationParameter);
            }else{
                var navigationParameter = new LoginNavigationParameter
                {
                    InstitutionId = institution.Id,
                };
                NavigationService.NavigateTo(AppPage.Login, navigationParameter);
            }
        }
    }
}
