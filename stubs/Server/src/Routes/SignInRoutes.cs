// Stands in for the backend's sign-in and account calls (ITorrarelApi's /api/LoginWithUserNameAndPassword,
// /api/SetPassword, /api/AcceptTermsAndConditions*, /api/GetEdgeRoleInfo, /api/GetEdgeToken and
// ITorrarelApiV2's /MobileAPIV2/TermsConditions/GetLatest). Sign-in is a plain stand-in: a seeded
// user's name and password open a session whose token is a fresh Guid.
using System.Net;
using Newtonsoft.Json.Linq;
using StudentEngage.Models.Dtos.Authentication;
using StudentEngage.Models.Dtos.General;

namespace CaldaTia.Server.Routes;

public static class SignInRoutes
{
    public const string WrongCredentials = "The user name or password is incorrect.";

    public static void Map(WebApplication app, Store store, Auth auth)
    {
        app.MapPost("/api/LoginWithUserNameAndPassword", async (HttpRequest request) =>
        {
            var login = await Json.ReadBody<ApiUserIdentificationRequestDTO>(request);
            lock (store.Lock)
            {
                var user = CheckPassword(store, login?.LocationID ?? 0, login?.Username, login?.Password);
                return user == null ? Json.Error(401, WrongCredentials) : Json.Ok(Identify(store, user));
            }
        });

        // newPassword comes as "=" + the URL-encoded password (TorrarelApi.ResetPassword).
        app.MapPost("/api/SetPassword", (int locationId, string username, string oldPassword, string newPassword) =>
        {
            var password = WebUtility.UrlDecode((newPassword ?? "").TrimStart('='));
            lock (store.Lock)
            {
                var user = CheckPassword(store, locationId, username, oldPassword);
                if (user == null) return Json.Error(401, WrongCredentials);
                if (string.IsNullOrEmpty(password)) return Json.Error(400, "A new password is needed.");
                user.Password = password;
                user.MustSetPassword = false;
                return Json.Ok(Identify(store, user));
            }
        });

        // The body is the answer, true when the user accepted the latest terms.
        app.MapPost("/api/AcceptTermsAndConditions", async (HttpRequest request, int locationId, string username, string password) =>
        {
            var accepted = await Json.ReadBody<bool>(request);
            lock (store.Lock)
            {
                var user = CheckPassword(store, locationId, username, password);
                if (user == null) return Json.Error(401, WrongCredentials);
                if (accepted) AcceptLatest(store, user);
                return Json.Ok(Identify(store, user));
            }
        });

        app.MapPost("/api/AcceptTermsAndConditionsForAuth", (int institutionId, string authToken) =>
        {
            var user = auth.UserForToken(authToken);
            lock (store.Lock)
            {
                if (user == null || user.InstitutionId != institutionId) return Auth.Unauthorized();
                AcceptLatest(store, user);
                return Json.Ok(Identify(store, user));
            }
        });

        app.MapPost("/api/AcceptConfirmedTermsAndConditionsWhileLoggedIn", (HttpContext context, int confirmedTsandcsId) =>
        {
            var user = auth.CurrentUser(context);
            if (user == null) return Auth.Unauthorized();
            lock (store.Lock)
            {
                if (confirmedTsandcsId != store.Data.Terms.TsandcsId) return Json.Error(400, "These are not the latest terms.");
                AcceptLatest(store, user);
                var response = Identify(store, user, openSession: false);
                response.MobileAuthenticationToken = CurrentToken(context);
                return Json.Ok(response);
            }
        });

        app.MapGet("/MobileAPIV2/TermsConditions/GetLatest", () =>
        {
            lock (store.Lock)
                return Json.Ok(new TermsAndConditionsDTO { TsandcsId = store.Data.Terms.TsandcsId, TermsText = store.Data.Terms.TermsText });
        });

        // accessToken: an Edge access token (or session token) this server issued.
        app.MapGet("/api/GetEdgeRoleInfo", (string accessToken) =>
        {
            var user = auth.UserForToken(accessToken);
            if (user == null) return Auth.Unauthorized();
            lock (store.Lock)
                return Json.Ok(user.EdgeRoles ?? new JObject { ["RoleNames"] = "", ["Permissions"] = new JArray() });
        });

        app.MapGet("/api/GetEdgeToken", (HttpContext context) =>
        {
            var user = auth.CurrentUser(context);
            if (user == null) return Auth.Unauthorized();
            var (token, expires) = auth.IssueAccessToken(user);
            return Json.Ok(new EdgeTokenDTO { AccessToken = token, RefreshToken = Guid.NewGuid().ToString("N"), Expires = expires });
        });
    }

    /// <summary>
    /// The user whose name and password these are at this institution, or null. Institutions that
    /// sign in through OpenID or Edge take no passwords.
    /// </summary>
    private static User CheckPassword(Store store, int institutionId, string username, string password)
    {
        var code = store.Institution(institutionId)?.AuthenticationProviderCode;
        if (code is "OPENID" or "EDGE") return null;
        var user = store.UserByName(institutionId, username);
        return user != null && user.Password == password ? user : null;
    }

    private static void AcceptLatest(Store store, User user)
    {
        user.AcceptedTsandcsId = store.Data.Terms.TsandcsId;
        user.TsandcsAcceptedDate = DateTime.UtcNow;
    }

    /// <summary>
    /// The sign-in answer the app reads (LoginViewModel.ProcessLoginResult): a session token only
    /// when the user is not blocked, need not set a password and has accepted the latest terms;
    /// otherwise an empty token and the flag that says why.
    /// </summary>
    internal static ApiUserIdentificationDTO Identify(Store store, User user, bool openSession = true)
    {
        var institution = store.Institution(user.InstitutionId);
        var response = new ApiUserIdentificationDTO
        {
            ProfileID = user.ProfileId,
            UserRoleID = user.UserRoleId,
            TsandcsId = user.AcceptedTsandcsId,
            TsandcsAcceptedDate = user.TsandcsAcceptedDate,
            LatestTsandcsId = store.Data.Terms.TsandcsId,
            Blocked = user.Blocked,
            NeedsPasswordReset = user.MustSetPassword,
            AuthenticationProviderCode = institution?.AuthenticationProviderCode,
            TaskBoardsEnabled = institution?.TaskBoardsEnabled ?? false,
            PagesEnabled = institution?.PagesEnabled ?? false,
            SupportHubEnabled = institution?.SupportHubEnabled ?? false,
        };
        if (openSession && !user.Blocked && !user.MustSetPassword && user.AcceptedTsandcsId == store.Data.Terms.TsandcsId)
            response.MobileAuthenticationToken = store.OpenSession(user);
        return response;
    }

    private static Guid CurrentToken(HttpContext context)
    {
        var header = context.Request.Headers.Authorization.ToString();
        return Guid.TryParse(header[(header.IndexOf(' ') + 1)..], out var token) ? token : Guid.Empty;
    }
}
