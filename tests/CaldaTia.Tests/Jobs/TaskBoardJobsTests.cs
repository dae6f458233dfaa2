/*
 * Covers group task boards: opening a group's board, adding, renaming, moving and deleting its
 * lists and tasks, task members, the personal tasks screen and live board updates. UI steps run on
 * the phone as the signed-in user. AsOwen logs another group member in over HTTP and reads or
 * changes the same board on the server, so each change is checked as the server stores it rather
 * than only as shown. WaitFor polls the phone's screen for changes that arrive asynchronously over
 * the SignalR hub. The last test resets private state on the shared task board notification centre
 * with reflection before signing in, so its steps must run in that order.
 */
using System;
using System.Collections;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using CaldaTia.Core;
using CaldaTia.Core.Environment;
using CaldaTia.SignalR;
using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>
    /// The task board jobs, on the Device against the server stand-in as ruby.fenwick:
    /// Chess Club's board (501) holds "To do" (601: Book the hall, shared with Ruby and Owen; Print
    /// score sheets) and "Done" (602: Order new clocks).
    /// </summary>
    public sealed class TaskBoardJobsTests : JobsTestBase
    {
        private void OpenBoard()
        {
            StartSignedIn();
            // From home: groups, the first group, its menu, then Task boards; the board opens with
            // its first list selected.
            Do("tap HomeGroupsButton", "tap ListView 0", "tap Menu", "tap \"Task boards\"");
            Assert.Contains("Activity: UserTaskBoardActivity", Screen);
        }

        private void OpenTask(string title)
        {
            OpenBoard();
            // The task is tapped by its title on the selected list.
            Do($"tap \"{title}\"");
            Assert.Contains("Activity: UserTaskEditMenuActivity", Screen);
        }

        /// <summary>A call another user (Owen, of Chess Club) makes through the server; its answer.</summary>
        private string AsOwen(HttpMethod method, string path, string json = null)
        {
            // Logs the second user in afresh on every call and reads MobileAuthenticationToken
            // from the JSON answer, which then goes in the Authorization header;
            // EnsureSuccessStatusCode throws on any non-2xx answer and fails the test.
            using var http = new HttpClient { BaseAddress = new Uri(_server.Url) };
            var login = http.PostAsync("api/LoginWithUserNameAndPassword", new StringContent(
                "{\"UserName\":\"owen.pryce\",\"Password\":\"Northgate2\",\"LocationId\":1}", Encoding.UTF8, "application/json")).Result;
            var token = (string)JObject.Parse(login.Content.ReadAsStringAsync().Result)["MobileAuthenticationToken"];
            var request = new HttpRequestMessage(method, path) { Content = json == null ? null : new StringContent(json, Encoding.UTF8, "application/json") };
            request.Headers.Authorization = new AuthenticationHeaderValue("TorrarelAuth", token);
            return http.SendAsync(request).Result.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
        }

        /// <summary>Looks at the screen (the main loop run first) until it holds the text: what comes over the hub comes in its own time.</summary>
        private void WaitFor(string text)
        {
            // Polls up to 50 times, 100 ms apart (about 5 s), via _phone.Run("screen"), then
            // asserts once more through Screen so that a timeout fails showing the screen.
            for (var i = 0; i < 50 && !_phone.Run("screen").Contains(text); i++) Thread.Sleep(100);
            Assert.Contains(text, Screen);
        }

        [Fact]
        public void Board_ShowsItsListsAndEachListsTasks()
        {
            OpenBoard();
            // The first list's tab starts selected, and only that list's tasks are shown.
            Assert.Contains("tab \"To do\" [selected]", Screen);
            Assert.Contains("tab \"Done\"", Screen);
            Assert.Contains("\"Book the hall\"", Screen);
            Assert.Contains("\"Print score sheets\"", Screen);

            // Switching to Done loads that list's tasks with a request of its own.
            Do("menu Done");
            Assert.Contains("\"Order new clocks\"", Screen);
            Assert.DoesNotContain("Book the hall", Screen);
            Assert.True(_server.Received("GET /api/groups/11/task-board"));
            Assert.True(_server.Received("GET /api/user-task-lists/602"));
        }

        [Fact]
        public void AddList_AsksItsNameAndSelectsIt()
        {
            OpenBoard();
            Do("tap task_board_more", "dialog Add list");
            Assert.Contains("#dialog_input \"\"", Screen);
            // The name dialog opens empty; the new list is selected and, as the other user reads
            // it back, stored at position 3 after the two existing lists.
            Do("type dialog_input Fixtures", "dialog OK");

            Assert.Contains("tab \"Fixtures\" [selected]", Screen);
            Assert.Contains("\"ListTitle\":\"Fixtures\",\"Position\":3", AsOwen(HttpMethod.Get, "api/user-task-boards/501"));
        }

        [Fact]
        public void EditList_RenamesAndMovesIt()
        {
            OpenBoard();
            Do("tap task_board_more", "dialog Edit list");
            Assert.Contains("Activity: EditTaskListActivity", Screen);
            Assert.Contains("#edit_list_title \"To do\"", Screen);

            Do("tap edit_list_title");
            Assert.Contains("#dialog_input \"\"", Screen);
            // The title is set through a text dialog and the position through a choice dialog; the
            // edit screen shows both before leaving.
            Do("type dialog_input Next up", "dialog OK", "tap edit_list_position", "dialog 2");
            Assert.Contains("#edit_list_title \"Next up\"", Screen);
            Assert.Contains("#edit_list_position \"2\"", Screen);

            Do("back");
            var screen = Screen;
            // Back on the board, the renamed list's tab now comes after Done, and the server holds
            // its new position.
            Assert.True(screen.IndexOf("tab \"Done\"") < screen.IndexOf("tab \"Next up\""), screen);
            Assert.Contains("\"ListTitle\":\"Next up\",\"Position\":2", AsOwen(HttpMethod.Get, "api/user-task-lists/601/summary"));
        }

        [Fact]
        public void DeleteList_AsksFirstThenRemovesIt()
        {
            OpenBoard();
            // "No" leaves the list in place; only "Yes" deletes it and selects the remaining Done
            // list.
            Do("tap task_board_more", "dialog Delete list", "dialog No");
            Assert.Contains("tab \"To do\"", Screen);

            Do("tap task_board_more", "dialog Delete list", "dialog Yes");
            Assert.DoesNotContain("To do", Screen);
            Assert.Contains("tab \"Done\" [selected]", Screen);
            Assert.Contains("\"Order new clocks\"", Screen);
            Assert.True(_server.Received("DELETE /api/user-task-lists/601"));

            // The last list, deleted from its Edit list screen: the board selects the one before it.
            Do("tap task_board_more", "dialog Add list", "type dialog_input Spare", "dialog OK",
               "tap task_board_more", "dialog Edit list", "tap edit_list_delete", "dialog Yes",
               "tap task_board_more", "dialog Edit list");
            Assert.Contains("#edit_list_title \"Done\"", Screen);
        }

        [Fact]
        public void AddTask_SendsTitleThenDescriptionAndRefusesAnEmptyTitle()
        {
            OpenBoard();
            // OK with an empty title shows a message and sends no create request.
            Do("tap task_board_more", "dialog Add task", "dialog OK");
            Assert.Contains("Please enter a title for the task.", Screen);
            Assert.False(_server.Received("PUT /api/user-task-lists/601/tasks"));

            // The title and description go into two inputs of the same dialog; the stored task,
            // read by the other user at the id the server gave it, has both.
            Do("dialog OK", "tap task_board_more", "dialog Add task", "type dialog_input Bring snacks", "type dialog_input2 Crisps and juice", "dialog OK");
            Assert.Contains("\"Bring snacks\"", Screen);
            Assert.Contains("\"Title\":\"Bring snacks\",\"Description\":\"Crisps and juice\"", AsOwen(HttpMethod.Get, "api/user-tasks/7004"));
        }

        [Fact]
        public void EditTask_ChangesTitleAndDescription()
        {
            OpenTask("Book the hall");
            Assert.Contains("#task_description \"For the spring tournament.\"", Screen);
            Assert.Contains("#task_list \"To do\"", Screen);

            Do("tap task_title");
            Assert.Contains("#dialog_input \"\"", Screen);
            // Each edit dialog opens empty rather than holding the current text.
            Do("type dialog_input Book the sports hall", "dialog OK", "tap task_description");
            Assert.Contains("#dialog_input \"\"", Screen);
            Do("type dialog_input Ask at reception.", "dialog OK");
            Assert.Contains("#task_title \"Book the sports hall\"", Screen);
            Assert.Contains("#task_description \"Ask at reception.\"", Screen);

            Do("back");
            Assert.Contains("\"Book the sports hall\"", Screen);
            Assert.Contains("\"Title\":\"Book the sports hall\",\"Description\":\"Ask at reception.\"", AsOwen(HttpMethod.Get, "api/user-tasks/7001"));

            // A cleared description shows its placeholder but is stored empty.
            Do("tap \"Book the sports hall\"", "tap task_description", "dialog OK");
            Assert.Contains("#task_description \"Add a description\"", Screen);
            Assert.Contains("\"Description\":\"\"", AsOwen(HttpMethod.Get, "api/user-tasks/7001"));
        }

        [Fact]
        public void MoveTask_ToAnotherListAndPosition()
        {
            OpenTask("Print score sheets");
            Assert.Contains("#task_position \"2\"", Screen);

            // Moving to Done and then to position 1 puts the task before that list's existing
            // task, both in the stored list and on the board.
            Do("tap task_list", "dialog Done");
            Assert.Contains("#task_list \"Done\"", Screen);

            Do("tap task_position", "dialog 1");
            Assert.Contains("#task_position \"1\"", Screen);
            Assert.Contains("\"TaskId\":7002,\"Title\":\"Print score sheets\",\"Position\":1", AsOwen(HttpMethod.Get, "api/user-task-lists/602"));

            Do("back", "menu Done");
            var screen = Screen;
            Assert.True(screen.IndexOf("Print score sheets") < screen.IndexOf("Order new clocks"), screen);
        }

        [Fact]
        public void DeleteTask_AsksFirstThenLeavesTheTask()
        {
            OpenTask("Print score sheets");
            // Confirming the delete returns to the board without the task and sends the delete
            // request.
            Do("tap task_delete", "dialog Yes");

            Assert.Contains("Activity: UserTaskBoardActivity", Screen);
            Assert.DoesNotContain("Print score sheets", Screen);
            Assert.True(_server.Received("DELETE /api/user-tasks/7002"));
        }

        [Fact]
        public void TaskMembers_ShowsThemAndOpensAProfile()
        {
            OpenTask("Book the hall");
            Do("tap task_view_members");
            Assert.Contains("Activity: ViewTaskMembersActivity", Screen);
            Assert.Contains("#MemberNameTextView \"Ruby Fenwick\"", Screen);
            // Members show as names and initials; list 1 is the second member, whose profile
            // opens.
            Assert.Contains("#MembersInitialsTextView \"OP\"", Screen);

            Do("tap task_members_list 1");
            Assert.Contains("Activity: ProfileActivity", Screen);
            Assert.Contains("Owen Pryce", Screen);
        }

        [Fact]
        public void TaskMembers_AddsFromSuggestionsAndRemoves()
        {
            OpenTask("Book the hall");
            // The search suggests matching users who are not yet members, so an existing member is
            // not offered.
            Do("tap task_add_members", "type task_members_search Nia");
            Assert.Contains("#MemberNameTextView \"Nia Lloyd\"", Screen);
            Assert.DoesNotContain("Owen Pryce", Screen);

            // Tapping the suggestion's name selects it, and Done stores the new member on the
            // task.
            Do("tap task_members_list 0 MemberNameTextView", "tap Done");
            Assert.Contains("Activity: UserTaskEditMenuActivity", Screen);
            Assert.Contains("\"UserId\":104", AsOwen(HttpMethod.Get, "api/user-tasks/7001"));

            // Removing the first member, the signed-in user, leaves the other two.
            Do("tap task_remove_members", "tap task_members_list 0 MemberNameTextView", "tap Done", "tap task_view_members");
            Assert.DoesNotContain("Ruby Fenwick", Screen);
            Assert.Contains("\"Owen Pryce\"", Screen);
            Assert.Contains("\"Nia Lloyd\"", Screen);
        }

        [Fact]
        public void MyTasks_ShowsTheZeroStateAndSwitchesListAndChart()
        {
            StartSignedIn();
            // The tasks setting is toggled from Settings and the app is restarted before the home
            // tasks button is used.
            Do("menu Settings", "tap settings_tasks");
            Assert.Equal("ok", _phone.Restart());
            Do("tap HomeTasksButton");
            Assert.Contains("Activity: TasksActivity", Screen);
            Assert.Contains("\"You have no tasks yet.\"", Screen);

            // The switch label names the current view: "List" with the list shown, "Chart" with it
            // gone.
            Do("tap tasks_switch");
            Assert.Contains("#tasks_switch \"List\"", Screen);
            Assert.Contains("ListView #tasks_list", Screen);

            Do("tap tasks_switch");
            Assert.Contains("#tasks_switch \"Chart\"", Screen);
            Assert.DoesNotContain("#tasks_list", Screen);
        }

        [Fact]
        public void Board_ShowsAChangeAnotherUserMakes()
        {
            StartApp();
            // A phone starts the app in a new process, whose IocCommon makes the task board centre with
            // that start's settings; this test process has run the app against other servers before,
            // so the centre gets this start's settings and a new hub client, as a new process would.
            var center = IocCommon.TaskBoardNotificationCenter;
            // The fields are looked up by name; if one of these private fields is renamed,
            // GetField returns null and the test breaks there.
            const BindingFlags Field = BindingFlags.NonPublic | BindingFlags.Instance;
            center.GetType().GetField("_settings", Field).SetValue(center, AppEnvironment.Current.Settings);
            center.GetType().GetField("_taskBoardNotificationClient", Field).SetValue(center, new TaskBoardNotificationClient());
            ((IDictionary)center.GetType().GetField("_taskBaordChangedObservers", Field).GetValue(center)).Clear();
            // Signs in with a user name and password after the centre is reset, so the board
            // registers with the new hub client.
            SignIn("ruby.fenwick", "Northgate1");
            Do("tap HomeGroupsButton", "tap ListView 0", "tap Menu", "tap \"Task boards\"");
            // Waits up to about 5 s for the log to show the hub's server-sent events connection
            // sending, so the board is subscribed before the other user's change.
            for (var i = 0; i < 50 && !_server.Received("send?clientProtocol=2.1&transport=serverSentEvents&connectionData=[%7B%22Name%22:%22TaskBoardMobileHub"); i++) Thread.Sleep(100);

            // The other user adds a task to the shown list through the server; it must reach the
            // phone over the hub without a manual refresh.
            AsOwen(HttpMethod.Put, "api/user-task-lists/601/tasks", "{\"Title\":\"Set up the boards\"}");
            WaitFor("\"Set up the boards\"");

            // Each board left stops its connection: after leaving twice only the shown board's is open.
            Do("back", "tap \"Task boards\"", "back", "tap \"Task boards\"");
            // Counts hub log lines by verb, matching the URL-encoded hub name in the connection
            // data.
            int Hub(string verb) => _server.Log.Count(line => line.StartsWith(verb) && line.Contains("%22TaskBoardMobileHub%22"));
            // Negotiates and aborts arrive asynchronously, so the loop waits for 3 negotiates (the
            // first opening and two reopenings) and 2 aborts (two leavings); the exact asserts
            // then catch any extra connection.
            for (var i = 0; i < 50 && (Hub("POST /signalr/abort") < 2 || Hub("GET /signalr/negotiate") < 3); i++) Thread.Sleep(100);
            Assert.Equal(3, Hub("GET /signalr/negotiate"));
            Assert.Equal(2, Hub("POST /signalr/abort"));
        }
    }
}
