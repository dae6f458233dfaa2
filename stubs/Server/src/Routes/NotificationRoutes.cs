// Stands in for the backend's notification writes and mute settings: ITorrarelApiV2's DELETE
// /MobileApiV2/Notifications, /MobileAPIV2/notifications/deleteallnotifications and
// /MobileAPI/Action/MuteSettings/Get, and ITorrarelApi's /api/mute-settings. Every call here needs
// a signed-in user.
using StudentEngage.Models.Dto.Groups;

namespace CaldaTia.Server.Routes;

public static class NotificationRoutes
{
    public static void Map(WebApplication app, Store store, Auth auth)
    {
        app.MapDelete("/MobileApiV2/Notifications", (HttpContext context, int notificationId) => HomeRoutes.WithUser(context, store, auth, user =>
            user.Notifications.RemoveAll(n => n.NotificationId == notificationId) > 0 ? Results.Text("OK") : Json.Error(404, "No such notification.")));

        app.MapPut("/MobileAPIV2/notifications/deleteallnotifications", (HttpContext context) => HomeRoutes.WithUser(context, store, auth, user =>
        {
            user.Notifications.Clear();
            return Results.Text("OK");
        }));

        // An empty groupId: the user's general quiet hours. Settings never saved are all off.
        app.MapGet("/MobileAPI/Action/MuteSettings/Get", (HttpContext context, string groupId) => HomeRoutes.WithUser(context, store, auth, user =>
        {
            int? group = int.TryParse(groupId, out var id) ? id : null;
            return Json.Ok(user.MuteSettings.FirstOrDefault(s => s.GroupId == group) ?? new MuteSettingsDTO { GroupId = group });
        }));

        app.MapPost("/api/mute-settings", async (HttpContext context) =>
        {
            var settings = await Json.ReadBody<MuteSettingsDTO>(context.Request);
            return HomeRoutes.WithUser(context, store, auth, user =>
            {
                if (settings == null) return Json.Error(400, "Mute settings are needed.");
                user.MuteSettings.RemoveAll(s => s.GroupId == settings.GroupId);
                user.MuteSettings.Add(settings);
                return Results.Text("OK");
            });
        });
    }
}
