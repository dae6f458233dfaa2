// Not generated: joins the checked-in Refit classes above to the served Refit (16.4.0).
// That Refit finds a generated class by the name its own generator gives it
// (Refit.Implementation.Generated<AssemblyName>+CaldaTiaCoreNetworkITorrarelApi), which these checked-in
// classes (Refit.Implementation.Generated+...) do not carry, and its generator is switched off in
// CaldaTia.Core.csproj. So RestService.For is told of them here, when the module loads: it then hands
// back these classes, built with the request builder of Refit.Reflection, whose
// BuildRestResultFuncForMethod sends their calls.
using System.Runtime.CompilerServices;

namespace Refit.Implementation
{
    internal static partial class Generated
    {
        [ModuleInitializer]
        internal static void RegisterCheckedInClients()
        {
            RestService.RegisterGeneratedFactory<global::CaldaTia.Core.Network.ITorrarelApi>(
                (client, requestBuilder) => new CaldaTiaCoreNetworkITorrarelApi(client, requestBuilder));
            RestService.RegisterGeneratedFactory<global::CaldaTia.Core.Network.ITorrarelApiV2>(
                (client, requestBuilder) => new CaldaTiaCoreNetworkITorrarelApiV2(client, requestBuilder));
        }
    }
}
