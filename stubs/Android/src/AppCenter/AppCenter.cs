// Stand-in for Microsoft.AppCenter.AppCenter (the Microsoft.AppCenter package): the SDK's start-up.
// The real SDK connects the given services (Analytics, Crashes) to the App Center service under the
// app secret; here there is no service, so Start only records the secret and the services started.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        private static readonly List<Type> StartedServices = new List<Type>();

        private static string _appSecret;

        public static void Start(string appSecret, params Type[] services)
        {
            _appSecret = appSecret;
            foreach (var service in services ?? Array.Empty<Type>())
            {
                if (service != null && !StartedServices.Contains(service))
                    StartedServices.Add(service);
            }
        }
    }
}
