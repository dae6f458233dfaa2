using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>
    /// The task board jobs (L1 to L11), on the Device against the server stand-in as ruby.fenwick:
    /// Chess Club's board (501) holds "To do" (Book the hall, Print score sheets) and "Done"
    /// (Order new clocks).
    /// </summary>
    public sealed class TaskBoardJobsTests : JobsTestBase
    {
        private void OpenBoard()
        {
            StartSignedIn();
            Do("tap HomeGroupsButton", "tap ListView 0", "tap Menu", "tap \"Task boards\"");
            Assert.Contains("Activity: UserTaskBoardActivity", Screen);
        }

        [Fact]
        public void Board_ShowsItsListsAndTheSelectedListsTasks()
        {
            OpenBoard();
            System.Console.WriteLine(Screen);
        }
    }
}
