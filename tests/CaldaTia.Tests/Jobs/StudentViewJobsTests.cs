/*
 * Exercises the signed-in student's own views: today's classes on home, the day and week
 * timetable, class details with directions, study route courses and units, study goals, exams,
 * applications and enquiries. Each test first goes through StartAsStudent, which signs in via
 * SignInSso and waits for the main screen. Tests then navigate with Do commands and check the
 * Screen text or the server's request log. Some expectations are computed from DateTime.Today, so
 * the dates and day names checked move with the day the tests run. Map is the geo intent that both
 * location views must fire.
 */
using System;
using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>
    /// The Edge student's own views (timetable, study route, study goals, exams, applications and
    /// enquiries), signed in through Westmoor's single sign-on as the seeded student.
    /// </summary>
    public sealed class StudentViewJobsTests : JobsTestBase
    {
        /// <summary>
        /// Directions hand a geo URI to the platform's VIEW intent; class details and the study
        /// route location must both produce this exact coordinate.
        /// </summary>
        private const string Map = "Opened: android.intent.action.VIEW geo:53.5,-2.25";

        /// <summary>
        /// A null user keeps SignInSso's default student; passing a name signs in someone else,
        /// such as the student with no study route or exams.
        /// </summary>
        private void StartAsStudent(string user = null)
        {
            StartApp();
            SignInSso(2, user);
            // Checking for MainActivity here makes a failed sign-in show up in this helper rather
            // than as a confusing assertion later.
            Assert.Contains("Activity: MainActivity", Screen);
        }

        [Fact]
        public void TodaysClasses_OnHomeOpenAClassDetails()
        {
            StartAsStudent();
            Assert.Contains("Late Study Hall", Screen);
            // The absent class must not be one that runs today; the week test below shows Workshop
            // Practice on the day after Monday, so on a Tuesday Evening CAD Lab is checked
            // instead.
            Assert.DoesNotContain(DateTime.Today.DayOfWeek == DayOfWeek.Tuesday ? "Evening CAD Lab" : "Workshop Practice", Screen);

            Do("tap HomeTimetableList 0");

            Assert.Contains("Activity: TimeTableActivity  \"Class\"", Screen);
            Do("back");
            Assert.Contains("Activity: MainActivity", Screen);
        }

        [Fact]
        public void Timetable_ByDayAndByWeek()
        {
            StartAsStudent();
            // Finds this week's Monday by stepping back ((DayOfWeek + 6) % 7) days: Sunday (0)
            // gives 6, Monday (1) gives 0, Thursday (4) gives 3.
            var monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));

            Do("tap HomeTimetableButton", "tap Monday");
            // The day tab shows "M" and the day of the month, so the label tracks the computed
            // Monday.
            Assert.Contains($"\"M {monday.Day} •\"", Screen);
            Assert.Contains($"\"{monday:dddd d MMMM}\"", Screen);
            Assert.Contains("2 scheduled events", Screen);
            Assert.Contains("Engineering Maths", Screen);
            Assert.DoesNotContain("Workshop Practice", Screen);

            // Stepping one day forward swaps the listed classes, so each day view shows only its
            // own events.
            Do("tap \"Next day\"");
            Assert.Contains("Workshop Practice", Screen);
            Assert.DoesNotContain("Engineering Maths", Screen);

            // "Next week" then Wednesday lands on Monday + 9 days (7 for the week, 2 for Monday to
            // Wednesday), and the app fetches that week from Monday + 7 in yyyy-MM-dd form.
            Do("tap \"Next week\"", "tap Wednesday");
            Assert.Contains($"\"{monday.AddDays(9):dddd d MMMM}\"", Screen);
            Assert.Contains("Evening CAD Lab", Screen);
            Assert.True(_server.Received($"GET /microservices/timetable/api/timetable?fromTime={monday.AddDays(7):yyyy-MM-dd}"));
        }

        [Fact]
        public void ClassDetails_ShowTimeRoomTutorsAndOpenTheLocation()
        {
            StartAsStudent();
            Do("tap HomeTimetableButton", "tap Monday", "tap \"Engineering Maths\"");

            var screen = Screen;
            Assert.Contains("\"09:00 - 10:30\"", screen);
            Assert.Contains("\"Room 12\"", screen);
            Assert.Contains("\"Dr Helen Ward\"", screen);
            Assert.Contains("\"Mr Raj Patel\"", screen);

            // Tapping the coordinate row opens the map; three backs then unwind the map,
            // directions and class screens to the day view, whose event count must still be there.
            Do("tap \"Get directions\"", "tap 53.5,-2.25");
            Assert.Contains(Map, Screen);
            Do("back", "back", "back");
            Assert.Contains("2 scheduled events", Screen);
        }

        [Fact]
        public void StudyRoute_ShowsTheCoursesAndACourseUnitsAndLocation()
        {
            StartAsStudent();
            Do("tap \"Study route\"");
            Assert.Contains("\"Level 3 Engineering\"", Screen);
            Assert.Contains("\"A Level Maths\"", Screen);

            // Name 0 is the first course; its group title and tutor come from that course's detail
            // screen.
            Do("tap Name 0");
            Assert.Contains("#CourseGroupTitle \"ENG3 Group A\"", Screen);
            Assert.Contains("#TutorsMemberFullname \"Helen Ward\"", Screen);

            Do("tap Units");
            Assert.Contains("\"Mechanical Principles\"", Screen);
            Assert.Contains("\"Electrical Circuits\"", Screen);

            Do("tap \"Mechanical Principles\"");
            Assert.Contains("\"Forces and loads\"", Screen);
            Assert.Contains("\"Static forces\"", Screen);
            Assert.Contains("\"Material properties\"", Screen);

            // Two backs return from the unit to the course, whose Location row opens the same map
            // intent.
            Do("back", "back", "tap Location", "tap 53.5,-2.25");
            Assert.Contains(Map, Screen);
        }

        [Fact]
        public void Course_MarkedFavouriteStaysSo()
        {
            StartAsStudent();
            // The second course (Name 1) is marked favourite; the restart then shows whether the
            // mark is kept across runs, not only held in memory.
            Do("tap \"Study route\"", "tap Name 1", "tap Favourite", "back");
            Assert.Contains("#FavouriteImageStudyRoute", Screen);

            Assert.Equal("ok", _phone.Restart());
            Do("tap \"Study route\"");
            var screen = Screen;
            // The favourite icon must come after the second course's name in the screen text,
            // which places it on that course; the screen doubles as the failure message.
            Assert.True(screen.IndexOf("#FavouriteImageStudyRoute") > screen.IndexOf("\"A Level Maths\""), screen);
        }

        [Fact]
        public void NoStudyRouteOrExams_ShowTheirEmptyStates()
        {
            // This student has no study route or exams, so both views must show their empty states
            // and no error.
            StartAsStudent("mia.hart");
            Do("tap \"Study route\"");

            Assert.Contains("\"No study route yet\"", Screen);
            // No course rows may be shown at all, not just the empty text.
            Assert.DoesNotContain("#Name", Screen);

            Do("back", "tap Exams");
            Assert.Contains("\"Upcoming\"", Screen);
            Assert.Contains("\"Finished\"", Screen);
            // Exams with nothing to list still show both section headings.
            Assert.DoesNotContain("There was a problem", Screen);
        }

        [Fact]
        public void StudyGoals_AreListed()
        {
            StartAsStudent();
            Do("tap \"Study goals\"");

            var screen = Screen;
            Assert.Contains("\"Hand in the first portfolio draft\"", screen);
            Assert.Contains("\"Complete the workshop safety induction\"", screen);
            Assert.Contains("\"Done\"", screen);
        }

        [Fact]
        public void Exams_UpcomingAndFinishedAndAnExamCourseAndLocation()
        {
            StartAsStudent();
            Do("tap Exams");
            var screen = Screen;
            // The order places each exam under its heading: Upcoming, then the upcoming exam, then
            // Finished, then the finished one.
            Assert.True(screen.IndexOf("\"Upcoming\"") < screen.IndexOf("\"Further Mechanics\"")
                && screen.IndexOf("\"Finished\"") < screen.IndexOf("\"Calculus Paper 1\"")
                && screen.IndexOf("\"Further Mechanics\"") < screen.IndexOf("\"Finished\""), screen);
            Assert.Contains("\"Result: B\"", screen);

            Do("tap \"Further Mechanics\"");
            Assert.Contains("#SupportRequirementsItem \"Extra time\"", Screen);
            Do("tap Location");
            Assert.Contains("\"Hall B 12\"", Screen);

            // The exam's Course view uses the study route data, which is why the study routes
            // request must be logged.
            Do("back", "tap Course");
            Assert.Contains("\"Mechanical Principles\"", Screen);
            Assert.True(_server.Received("GET /edge/api/StudentView/studyroutes"));
        }

        [Fact]
        public void Exam_MarkedFavouriteShowsInTheList()
        {
            StartAsStudent();
            Do("tap Exams", "tap \"Further Mechanics\"", "tap Favourite", "back");

            Assert.Contains("#FavouriteImageUpcomingExams", Screen);
        }

        [Fact]
        public void Application_WithItsCourseOfferAndKeyDate()
        {
            StartAsStudent();
            // The first application on home; its detail shows the course, the offer status and the
            // key date.
            Do("tap HomeApplicationsList 0");
            var screen = Screen;
            Assert.Contains("#CourseName \"Level 3 Engineering\"", screen);
            Assert.Contains("\"Offer made\"", screen);
            Assert.Contains("\"02/03/2026\"", screen);

            Do("tap \"Course details\"");
            Assert.Contains("#Requirements \"Five GCSEs at grade 4\"", Screen);
            Assert.Contains("#TotalFee \"£1,350.00\"", Screen);
            Assert.Contains("\"Materials\"", Screen);
            // The course details link opens the course page in the browser.
            Do("tap CourseDetailButtonLink");
            Assert.Contains("/edge/links/course-page?course=ENG3", Screen);

            // Backs from the browser and course details return to the application, where the offer
            // type and the key date each open their own screen.
            Do("back", "back", "tap OfferType");
            Assert.Contains("\"Subject to GCSE results\"", Screen);

            Do("back", "tap \"Enrolment day\"");
            Assert.Contains("#SupportNeedRequirementText \"Step-free access\"", Screen);
            Assert.Contains("#RequirementsText \"Photo ID\"", Screen);
        }

        [Fact]
        public void Enquiries_AreListedAndOneOpensItsLink()
        {
            StartAsStudent();
            Do("tap HomeEnquiriesButton");
            Assert.Contains("\"Bursary for travel (Finance enquiry: Open)\"", Screen);

            // An enquiry row opens an external link that the app first requests from the server by
            // its type.
            Do("tap \"Evening classes in CAD (Course enquiry: Answered)\"");

            Assert.Contains("/edge/links/enquiry?id=Q1", Screen);
            Assert.True(_server.Received("GET /api/mobile-app/external-link?type=enquiry"));
        }
    }
}
