using System;
using System.IO;
using CaldaTia.Device;
using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>
    /// A job driven as a person would on the Device against the server stand-in: each test starts the
    /// server on a free loopback port and the app on a fresh data folder.
    /// </summary>
    public abstract class JobsTestBase : IDisposable
    {
        protected ServerProcess _server;
        protected readonly Phone _phone = new Phone();
        protected readonly string _data = Directory.CreateTempSubdirectory("caldatia-phone").FullName;

        protected void StartApp(string apiUrl = null)
        {
            _server ??= apiUrl == null ? new ServerProcess() : null;
            System.Environment.SetEnvironmentVariable("CALDATIA_API_URL", apiUrl ?? _server.Url);
            Assert.Equal("ok", _phone.Start(_data, reset: true));
        }

        /// <summary>Runs the Device commands in order; the first that does not answer "ok" fails the test.</summary>
        protected void Do(params string[] commands)
        {
            foreach (var command in commands)
            {
                var result = _phone.Run(command);
                if (result != "ok") Assert.Fail($"{command}: {result}\n{Screen}");
            }
        }

        /// <summary>From the start screen, signs in at the institution listed at that row (0: Northgate College).</summary>
        protected void SignIn(string user, string password, int institution = 0)
        {
            Do("tap btn_select_institution", $"tap select_institute_list {institution}",
               $"type login_user_name {user}", $"type login_password {password}", "tap login_button");
        }

        /// <summary>
        /// From the start screen, signs in through the single sign-on of the institution listed at
        /// that row (2: Westmoor Institute, EDGE; 3: Yarrow College, OPENID), as user (the
        /// authority's login hint) or else the institution's first seeded user.
        /// </summary>
        protected void SignInSso(int institution = 2, string user = null)
        {
            Do("tap btn_select_institution", $"tap select_institute_list {institution}");
            if (user != null) Do($"type login_user_name {user}");
            Do("tap login_button");
        }

        /// <summary>Starts the server and the app and signs in: the main screen shows.</summary>
        protected void StartSignedIn(string user = "ruby.fenwick", string password = "Northgate1")
        {
            StartApp();
            SignIn(user, password);
            Assert.Contains("Activity: MainActivity", Screen);
        }

        protected string Screen => _phone.Screen();

        public void Dispose()
        {
            _phone.Stop();
            _server?.Dispose();
        }
    }
}
