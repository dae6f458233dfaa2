/*
 * Covers the sign-in path: loading institutions (including a start with no server listening),
 * picking one, logging in, and the server-driven detours for new terms, a forced password change
 * and a blocked account. It also covers session resume, main-screen navigation, log out and the
 * cap on queued diagnostic data. Some checks read AppEnvironment.Current directly instead of the
 * screen.
 */
using CaldaTia.Core.Environment;
using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>
    /// The jobs on the way in, driven as a person would on the Device against the server stand-in.
    /// </summary>
    public sealed class SignInJobsTests : JobsTestBase
    {
        [Fact]
        public void LoadInstitutions_RetriesOnceTheServerIsUp()
        {
            // A free port with nothing listening makes the institution load fail. The screen text
            // is passed as the assertion message to show what appeared instead.
            var port = ServerProcess.FreePort();
            StartApp($"http://127.0.0.1:{port}/");
            OpenInstitutions();
            var screen = Screen;
            Assert.True(screen.Contains("#btn_load_retry_connection \"Try again\"") && !screen.Contains("#btn_select_institution"), screen);

            // Back is the intro's feed, its toolbar and tabs, whose Account tab opens them again.
            Do("back");
            screen = Screen;
            Assert.True(screen.Contains("#ToolbarTitle \"News feed\"") && screen.Contains("tab \"Account\""), screen);
            Do("menu Account");

            // The server is then started on that same port, so the retry succeeds without
            // restarting the app.
            _server = new ServerProcess(port);
            Do("tap btn_load_retry_connection");
            Assert.Contains("#btn_select_institution \"Select your institution\"", Screen);
            Do("tap btn_select_institution");

            Assert.Contains("Northgate College", Screen);
            Assert.Contains("Westmoor Institute", Screen);
        }

        [Fact]
        public void PickInstitution_OpensTheLoginOfTheOneTapped()
        {
            StartApp();
            OpenInstitutions();
            // Index 1 of the institution list opens the login page for that institution.
            Do("tap btn_select_institution", "tap select_institute_list 1");

            Assert.Contains("Activity: LoginActivity", Screen);
            Assert.Contains("#login_institution_name \"Riverside Sixth Form\"", Screen);
        }

        [Fact]
        public void LogIn_ShowsTheButtonWithBothFieldsAndAWrongPasswordAsAnError()
        {
            StartApp();
            OpenInstitutions();
            // A single sign-on login opened and left first does not change the sign-in here.
            Do("tap btn_select_institution", "tap select_institute_list 2", "back",
               "tap select_institute_list 0", "type login_user_name ruby.fenwick");
            // The login button stays hidden until both user name and password are filled in.
            Assert.DoesNotContain("#login_button", Screen);

            Do("type login_password wrong", "tap login_button");
            // A wrong password shows a toast and leaves the login page in place.
            Assert.Contains("Toast: \"Login error\"", Screen);

            Do("type login_password Northgate1", "tap login_button");
            Assert.Contains("Activity: MainActivity", Screen);
            Assert.Contains("#HomeProfileName \"Ruby Fenwick\"", Screen);
        }

        [Fact]
        public void LogIn_AcceptsTheNewTermsOnTheWay()
        {
            StartApp();
            // This account is taken to the terms page before the main screen.
            SignIn("nia.lloyd", "Northgate4");
            Assert.Contains("Activity: AcceptPolicyActivity", Screen);

            Do("tap accept_policy_accept");

            Assert.Contains("Activity: MainActivity", Screen);
            Assert.True(_server.Received("POST /api/AcceptTermsAndConditions"));
        }

        [Fact]
        public void LogIn_SetsThePasswordTheServerDemands()
        {
            StartApp();
            // This account must set a new password, confirmed twice, before reaching the main
            // screen.
            SignIn("sam.okafor", "Welcome1");
            Do("type reset_password_new Fresh-pass1", "type reset_password_confirm Fresh-pass1", "tap reset_password_save");

            Assert.Contains("Activity: MainActivity", Screen);
            Assert.True(_server.Received("POST /api/SetPassword"));
        }

        [Fact]
        public void BlockedUser_IsToldSoAndLoggedOut()
        {
            StartApp();
            // A blocked account gets a dialog. Dismissing it ends at the intro with the session
            // cleared.
            SignIn("tom.ashby", "Northgate3");
            Assert.Contains("Blocked", Screen);

            Do("dialog OK");

            Assert.Contains("Activity: IntroActivity", Screen);
            Assert.False(AppEnvironment.Current.IsLoggedIn);
        }

        [Fact]
        public void SignedInSession_ResumesOnTheNextStart()
        {
            StartApp();
            SignIn("ruby.fenwick", "Northgate1");

            // A restart with a stored session goes straight to the main screen.
            Assert.Equal("ok", _phone.Restart());

            Assert.Contains("Activity: MainActivity", Screen);
            Assert.Contains("#HomeProfileName \"Ruby Fenwick\"", Screen);
        }

        [Fact]
        public void MainScreen_TabsAndTheDrawerSwitchWhatIsShown()
        {
            StartApp();
            SignIn("ruby.fenwick", "Northgate1");

            Do("menu Feed");
            Assert.Contains("Anyone up for chess after lunch?", Screen);
            Do("menu Notifications");
            Assert.Contains("Welcome to Northgate College.", Screen);
            Do("menu Home");
            Assert.Contains("#HomeProfileName \"Ruby Fenwick\"", Screen);
            Assert.Contains("#ToolbarTitle \"Home\"", Screen);
        }

        [Fact]
        public void LogOut_ReturnsToTheIntroScreenAndUnregistersTheDevice()
        {
            StartApp();
            SignIn("ruby.fenwick", "Northgate1");

            // Logging out clears the session and sends an unregister request for the device.
            Do("menu Log out");

            Assert.Contains("Activity: IntroActivity", Screen);
            Assert.False(AppEnvironment.Current.IsLoggedIn);
            Assert.True(_server.Received("POST /api/devices/unregister"));
        }

        [Fact]
        public void DiagnosticData_KeepsTheNewest100()
        {
            StartApp();
            // 101 entries are queued, one over the cap of 100, so the oldest must be dropped.
            for (var i = 0; i < 101; i++)
            {
                AppEnvironment.Current.QueueDiagnosticData($"entry {i}");
                System.Threading.Thread.Sleep(1);
            }

            var data = AppEnvironment.Current.DiagnosticData;
            Assert.Equal(100, data.Count);
            // Each stored value ends with a newline followed by the message, so matching is done
            // on the ending. Entry 0 must be gone and entry 100 must be kept.
            Assert.DoesNotContain(data.Values, value => value.EndsWith("\nentry 0"));
            Assert.Contains(data.Values, value => value.EndsWith("\nentry 100"));
        }
    }
}
