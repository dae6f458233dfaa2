// Stands in for the Edge API and the microservices the OpenID settings point at (<self>/edge/,
// <self>/microservices/{engage,timetable}): EdgeDataService's StudentView feature set and objects,
// EngageMicroservice's quick links and TimetableMicroservice's timetable and notification
// registration. Each call needs an access token of the authority (Authorization: Bearer).
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StudentEngage.Models.Dtos.Timetable;

namespace CaldaTia.Server.Routes;

public static class EdgeRoutes
{
    public static void Map(WebApplication app, Store store, Auth auth)
    {
        // The feature set comes as plain JSON; every other info type in the StudentView envelope.
        app.MapGet("/edge/api/StudentView/{infoType}", (HttpContext context, string infoType) => WithUser(context, auth, user =>
        {
            lock (store.Lock)
            {
                var edge = store.Data.Edge;
                if (infoType.Equals("featureset", StringComparison.OrdinalIgnoreCase))
                    return Json.Ok(new JObject
                    {
                        ["personGuid"] = Auth.PersonGuid(user).ToString(),
                        ["infoTypeList"] = new JArray(edge.Features.Select(f => new JObject { ["infoType"] = f, ["versionNumber"] = "1" })),
                    });
                var objects = user.NoStudentView ? edge.EmptyStudentView : edge.StudentView;
                var key = objects.Keys.FirstOrDefault(k => k.Equals(infoType, StringComparison.OrdinalIgnoreCase));
                if (key == null) return Json.Error(404, "No such information.");
                return Json.Ok(new JObject
                {
                    ["PersonGuid"] = Auth.PersonGuid(user).ToString(),
                    ["InfoType"] = key,
                    ["InfoObject"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(objects[key].ToString(Formatting.None))),
                });
            }
        }));

        app.MapGet("/microservices/engage/api/profile/quicklinks", (HttpContext context) => WithUser(context, auth, user =>
        {
            lock (store.Lock) return Json.Ok(store.Data.Edge.QuickLinks);
        }));

        // The weekly classes on each day from fromTime's to toTime's, at their times; those still on
        // (or, without includeCurrentOccurring, not yet started) before toTime.
        app.MapGet("/microservices/timetable/api/timetable", (HttpContext context, DateTime fromTime, DateTime toTime, bool includeCurrentOccurring) =>
            WithUser(context, auth, user =>
            {
                lock (store.Lock)
                {
                    var days = Enumerable.Range(0, Math.Max(0, (toTime.Date - fromTime.Date).Days + 1)).Select(d => fromTime.Date.AddDays(d));
                    var classes = days.SelectMany(day => store.Data.Edge.Timetable.Where(c => c.DayOfWeek == day.DayOfWeek.ToString()).Select(c =>
                    {
                        var copy = JsonConvert.DeserializeObject<TimetableDTO>(JsonConvert.SerializeObject(c));
                        copy.StartDateTime = day + c.StartDateTime?.TimeOfDay;
                        copy.EndDateTime = day + c.EndDateTime?.TimeOfDay;
                        return copy;
                    }));
                    return Json.Ok(new TimetablesDTO
                    {
                        Timetable = classes.Where(c => !user.NoStudentView && c.StartDateTime < toTime && (includeCurrentOccurring ? c.EndDateTime > fromTime : c.StartDateTime >= fromTime)).ToArray()
                    });
                }
            }));

        app.MapPut("/microservices/timetable/api/timetable/registeruser", (HttpContext context) => WithUser(context, auth, user => Results.Ok()));
    }

    private static IResult WithUser(HttpContext context, Auth auth, Func<User, IResult> answer)
    {
        var user = auth.CurrentUser(context);
        return user == null ? Auth.Unauthorized() : answer(user);
    }
}
