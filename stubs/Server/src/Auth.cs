// Stands in for the backend's sign-in checks: the mobile session token (a Guid issued at sign-in,
// sent by the app as "Authorization: TorrarelAuth <token>"; "Bearer <token>" is taken too) and the
// Edge access tokens, JWTs signed with a key this server makes at start.
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using Microsoft.IdentityModel.Tokens;

namespace CaldaTia.Server;

public class Auth
{
    private readonly Store _store;
    private readonly SymmetricSecurityKey _key = new(RandomNumberGenerator.GetBytes(32));
    private const string Issuer = "caldatia-server-stand-in";

    public Auth(Store store) => _store = store;

    /// <summary>The signed-in user behind the request's Authorization header, or null.</summary>
    public User CurrentUser(HttpContext context)
    {
        var header = context.Request.Headers.Authorization.ToString();
        var space = header.IndexOf(' ');
        if (space < 0) return null;
        var scheme = header[..space];
        if (!scheme.Equals("TorrarelAuth", StringComparison.OrdinalIgnoreCase) && !scheme.Equals("Bearer", StringComparison.OrdinalIgnoreCase))
            return null;
        return UserForToken(header[(space + 1)..].Trim());
    }

    /// <summary>A mobile session token or an Edge access token this server issued, to its user.</summary>
    public User UserForToken(string token)
    {
        if (string.IsNullOrWhiteSpace(token)) return null;
        lock (_store.Lock)
        {
            if (Guid.TryParse(token, out var session))
                return _store.SessionUser(session);
        }
        var profileId = ValidateAccessToken(token);
        lock (_store.Lock) return profileId == null ? null : _store.UserById(profileId.Value);
    }

    public static IResult Unauthorized() => Json.Error(StatusCodes.Status401Unauthorized, "Authorization has been denied for this request.");

    /// <summary>
    /// An Edge access token for the user: a JWT whose claims the app reads (edgePersonGUID); one of
    /// the authority's session (sid) stops working when that session ends.
    /// </summary>
    public (string Token, DateTime Expires) IssueAccessToken(User user, string session = null)
    {
        var expires = DateTime.UtcNow.AddHours(1);
        var jwt = new JwtSecurityToken(Issuer, Issuer,
            new[]
            {
                new Claim(JwtRegisteredClaimNames.Sub, user.ProfileId.ToString()),
                new Claim("name", user.DisplayName ?? user.Username),
                new Claim("edgePersonGUID", PersonGuid(user).ToString()),
            }.Concat(session == null ? [] : [new Claim(JwtRegisteredClaimNames.Sid, session)]),
            DateTime.UtcNow, expires, new SigningCredentials(_key, SecurityAlgorithms.HmacSha256));
        return (new JwtSecurityTokenHandler().WriteToken(jwt), expires);
    }

    /// <summary>The profile id in a valid access token this server signed (its session not ended), or null.</summary>
    private int? ValidateAccessToken(string token)
    {
        try
        {
            var principal = new JwtSecurityTokenHandler().ValidateToken(token, new TokenValidationParameters
            {
                ValidIssuer = Issuer, ValidAudience = Issuer, IssuerSigningKey = _key,
            }, out _);
            var sub = principal.FindFirst(ClaimTypes.NameIdentifier)?.Value ?? principal.FindFirst(JwtRegisteredClaimNames.Sub)?.Value;
            var sid = principal.FindFirst(ClaimTypes.Sid)?.Value ?? principal.FindFirst(JwtRegisteredClaimNames.Sid)?.Value;
            lock (_store.Lock) if (sid != null && _store.EndedSessions.Contains(sid)) return null;
            return int.TryParse(sub, out var id) ? id : null;
        }
        catch (Exception) { return null; }
    }

    /// <summary>A stable person id per user, made from the profile id.</summary>
    public static Guid PersonGuid(User user)
    {
        var bytes = new byte[16];
        BitConverter.GetBytes(user.ProfileId).CopyTo(bytes, 0);
        BitConverter.GetBytes(user.InstitutionId).CopyTo(bytes, 4);
        return new Guid(bytes);
    }
}
