// Stands in for the backend's institution calls: ITorrarelApi's /api/GetPremises (the institution
// list the app's LoadInstitutionsViewModel and picker show) and /api/GetOpenIdSettings, and
// ITorrarelApiV2's /MobileAPIV2/GetOwnInstitution. The OpenID authority, Edge API and microservice
// addresses handed out point back at this server (the address the request came in on).
using System.Text.RegularExpressions;
using StudentEngage.Models.Dtos.OpenId;

namespace CaldaTia.Server.Routes;

public static class InstitutionRoutes
{
    public static void Map(WebApplication app, Store store, Auth auth)
    {
        // nameFilter is a LIKE pattern: "%" matches any run of characters, "_" any one.
        app.MapGet("/api/GetPremises", (string appName, string nameFilter) =>
        {
            var pattern = "^" + Regex.Escape(string.IsNullOrEmpty(nameFilter) ? "%" : nameFilter).Replace("%", ".*").Replace("_", ".") + "$";
            lock (store.Lock)
                return Json.Ok(store.Data.Institutions
                    .Where(i => string.IsNullOrEmpty(appName) || string.IsNullOrEmpty(i.AppName) || string.Equals(i.AppName, appName, StringComparison.OrdinalIgnoreCase))
                    .Where(i => Regex.IsMatch(i.Name ?? "", pattern, RegexOptions.IgnoreCase))
                    .OrderBy(i => i.Name)
                    .Select(i => i.ToDto()).ToList());
        });

        // id is the institution (location) id.
        app.MapGet("/api/GetOpenIdSettings", (HttpRequest request, int id) =>
        {
            lock (store.Lock)
                if (store.Institution(id) == null) return Json.Error(404, "No such institution.");
            var self = $"{request.Scheme}://{request.Host}";
            return Json.Ok(new OpenIdSettingsDTO
            {
                // The app appends "connect/token" and "connect/endsession" to the authority and
                // "api/StudentView/..." to the Edge address, so both end with "/".
                CommonAuthority = $"{self}/openid/{id}/",
                NativeClient = "caldatia-native",
                EdgeApiUrl = $"{self}/edge/",
                EngageMicroserviceUrl = $"{self}/microservices/engage",
                StudentSupportMicroserviceUrl = $"{self}/microservices/studentsupport",
                TimetableMicroserviceUrl = $"{self}/microservices/timetable",
            });
        });

        app.MapGet("/MobileAPIV2/GetOwnInstitution", (HttpContext context) =>
        {
            var user = auth.CurrentUser(context);
            if (user == null) return Auth.Unauthorized();
            lock (store.Lock) return Json.Ok(store.Institution(user.InstitutionId)?.ToDto());
        });
    }
}
