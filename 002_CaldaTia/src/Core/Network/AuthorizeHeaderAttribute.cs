using System;

namespace CaldaTia.Core.Network;

/// <summary>
/// Marks an ITorrarelApi method that must go out with the signed-in user's Authorization header.
/// Refit reads no meaning into it: the app's HttpClient carries that header on every call, so the
/// attribute only records the need.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class AuthorizeHeaderAttribute : Attribute
{
}
