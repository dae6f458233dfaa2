// Stands in for the backend's push-device calls: ITorrarelApi's /api/devices/register (both
// forms, the second with deviceInfo) and /api/devices/unregister, sent on logout.
namespace CaldaTia.Server.Routes;

public static class DeviceRoutes
{
    public static void Map(WebApplication app, Store store, Auth auth)
    {
        app.MapPost("/api/devices/register", (HttpContext context, string deviceId, string deviceType, string deviceInfo) =>
            HomeRoutes.WithUser(context, store, auth, user =>
            {
                if (string.IsNullOrWhiteSpace(deviceId)) return Json.Error(400, "A device id is needed.");
                store.Devices[deviceId] = new Device(deviceId, deviceType, deviceInfo, user.ProfileId);
                return Results.Text("OK");
            }));

        // Sent while logging out, so the session may already be gone: the device is simply
        // forgotten, and an unknown device is no error.
        app.MapPost("/api/devices/unregister", (string deviceToken, string deviceType) =>
        {
            if (string.IsNullOrWhiteSpace(deviceToken)) return Json.Error(400, "A device token is needed.");
            lock (store.Lock) store.Devices.Remove(deviceToken);
            return Results.Text("OK");
        });
    }
}
