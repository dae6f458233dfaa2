// Stands in for the institutions' OpenID Connect authority (a plain sign-in stand-in, no real
// identity server) at <self>/openid/{institutionId}/: discovery, connect/authorize (signs in the
// institution's seeded user at once, or the user named by login_hint, and redirects with a code),
// connect/token (authorization-code grant with PKCE, refresh-token grant) and end-session (ends the
// browser's authority session and the tokens issued in it);
// and for ITorrarelApi the token sign-ins /api/GetAuthToken (OPENID) and /api/GetUserIdentity
// (EDGE) and /api/mobile-app/external-link.
using System.Security.Cryptography;
using System.Text;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json.Linq;

namespace CaldaTia.Server.Routes;

public static class OpenIdRoutes
{
    private const string SessionCookie = "authority.session";

    public static void Map(WebApplication app, Store store, Auth auth)
    {
        // Unlike an OpenID Connect provider, this discovery document names no jwks_uri,
        // subject_types_supported or id_token_signing_alg_values_supported, all of which OpenID
        // Connect Discovery requires.
        app.MapGet("/openid/{id:int}/.well-known/openid-configuration", (HttpRequest request, int id) =>
        {
            var authority = $"{request.Scheme}://{request.Host}/openid/{id}/";
            return Json.Ok(new JObject
            {
                ["issuer"] = authority,
                ["authorization_endpoint"] = authority + "connect/authorize",
                ["token_endpoint"] = authority + "connect/token",
                ["end_session_endpoint"] = authority + "connect/endsession",
                ["response_types_supported"] = new JArray("code"),
                ["grant_types_supported"] = new JArray("authorization_code", "refresh_token"),
                ["code_challenge_methods_supported"] = new JArray("S256"),
            });
        });

        // Each sign-in opens an authority session, kept in the browser as a cookie that end-session reads.
        app.MapGet("/openid/{id:int}/connect/authorize", (HttpResponse response, int id, string client_id, string redirect_uri, string response_type,
            string state, string code_challenge, string login_hint) =>
        {
            if (string.IsNullOrEmpty(redirect_uri) || string.IsNullOrEmpty(client_id)) return Json.Error(400, "client_id and redirect_uri are needed.");
            var back = redirect_uri + (redirect_uri.Contains('?') ? "&" : "?");
            var stateQuery = state == null ? "" : "&state=" + Uri.EscapeDataString(state);
            if (response_type != "code") return Results.Redirect(back + "error=unsupported_response_type" + stateQuery);
            lock (store.Lock)
            {
                var user = string.IsNullOrEmpty(login_hint)
                    ? store.Data.Users.FirstOrDefault(u => u.InstitutionId == id)
                    : store.UserByName(id, login_hint);
                if (user == null || user.Blocked) return Results.Redirect(back + "error=access_denied" + stateQuery);
                var code = Guid.NewGuid().ToString("N");
                var session = Guid.NewGuid().ToString("N");
                response.Cookies.Append(SessionCookie, session, new CookieOptions { Path = $"/openid/{id}/", HttpOnly = true });
                store.AuthorizationCodes[code] = new AuthorizationCode(user.ProfileId, redirect_uri, code_challenge, session);
                return Results.Redirect(back + "code=" + code + stateQuery);
            }
        });

        app.MapPost("/openid/{id:int}/connect/token", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            User user;
            string session;
            lock (store.Lock)
            {
                switch ((string)form["grant_type"])
                {
                    case "authorization_code":
                        // code_challenge_method is never read, so a challenge is always checked as
                        // S256, where RFC 7636 takes a missing method as plain; the code is also
                        // not tied to a client_id, which OAuth 2.0 has the token endpoint check.
                        if (!store.AuthorizationCodes.Remove((string)form["code"] ?? "", out var code) || code.RedirectUri != form["redirect_uri"]
                            || (code.CodeChallenge != null && code.CodeChallenge != Base64UrlEncoder.Encode(SHA256.HashData(Encoding.ASCII.GetBytes((string)form["code_verifier"] ?? "")))))
                            return TokenError("invalid_grant");
                        user = store.UserById(code.ProfileId);
                        session = code.Session;
                        break;
                    case "refresh_token":
                        if (!store.RefreshTokens.Remove((string)form["refresh_token"] ?? "", out var grant)) return TokenError("invalid_grant");
                        (user, session) = (store.UserById(grant.ProfileId), grant.Session);
                        break;
                    default:
                        return TokenError("unsupported_grant_type");
                }
            }
            var (token, expires) = auth.IssueAccessToken(user, session);
            var refresh = Guid.NewGuid().ToString("N");
            lock (store.Lock) store.RefreshTokens[refresh] = (user.ProfileId, session);
            // Unlike an OpenID Connect provider answering a code grant, this token response
            // carries no id_token, only the access token and a new refresh token.
            return Json.Ok(new JObject
            {
                ["access_token"] = token,
                ["token_type"] = "Bearer",
                ["expires_in"] = (int)(expires - DateTime.UtcNow).TotalSeconds,
                ["refresh_token"] = refresh,
            });
        });

        // Ends the browser's authority session: its refresh tokens and access tokens stop working.
        app.MapGet("/openid/{id:int}/connect/endsession", (HttpRequest request, HttpResponse response, int id) =>
        {
            if (request.Cookies[SessionCookie] is { } session)
            {
                lock (store.Lock)
                {
                    store.EndedSessions.Add(session);
                    foreach (var refresh in store.RefreshTokens.Where(r => r.Value.Session == session).Select(r => r.Key).ToList())
                        store.RefreshTokens.Remove(refresh);
                }
                response.Cookies.Delete(SessionCookie, new CookieOptions { Path = $"/openid/{id}/" });
            }
            return Results.Content("<html><body><p>You are signed out.</p></body></html>", "text/html");
        });

        app.MapGet("/api/GetAuthToken", (string oAuthToken, int locationId) => TokenSignIn(store, auth, oAuthToken, locationId, "OPENID"));
        app.MapGet("/api/GetUserIdentity", (string oAuthToken, int locationId) => TokenSignIn(store, auth, oAuthToken, locationId, "EDGE"));

        // The address of an outside resource (My college, a quick link): a page of this server.
        app.MapGet("/api/mobile-app/external-link", (HttpRequest request, string type, string parameters, string accessToken) =>
        {
            if (auth.UserForToken(accessToken) == null) return Auth.Unauthorized();
            return Json.Ok($"{request.Scheme}://{request.Host}/edge/links/{Uri.EscapeDataString(type ?? "")}?{parameters}");
        });

        app.MapGet("/edge/links/{type}", (string type) =>
            Results.Content($"<html><body><h1>{System.Net.WebUtility.HtmlEncode(type)}</h1></body></html>", "text/html"));
    }

    /// <summary>A sign-in with the authority's access token at an institution of that provider.</summary>
    private static IResult TokenSignIn(Store store, Auth auth, string oAuthToken, int locationId, string provider)
    {
        var user = auth.UserForToken(oAuthToken);
        lock (store.Lock)
        {
            if (user == null || user.InstitutionId != locationId || store.Institution(locationId)?.AuthenticationProviderCode != provider)
                return Auth.Unauthorized();
            return Json.Ok(SignInRoutes.Identify(store, user));
        }
    }

    private static IResult TokenError(string error) => Results.Json(new { error }, statusCode: 400);
}
