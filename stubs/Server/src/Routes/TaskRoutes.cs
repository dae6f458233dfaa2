// Stands in for the backend's task board calls: ITorrarelApi's /api/groups/{id}/task-board,
// /api/user-task-boards, /api/user-task-lists and /api/user-tasks (read, add, edit, move, delete,
// member suggestions), and the TaskBoardMobileHub (JoinBoard/LeaveBoard, BoardHasChanged to the
// board's viewers on each change). Boards are those of the groups the signed-in user can see.
using StudentEngage.Models.Dtos.UserTasks;
using static CaldaTia.Server.Routes.HomeRoutes;

namespace CaldaTia.Server.Routes;

public static class TaskRoutes
{
    private const string Hub = "TaskBoardMobileHub";

    public static void Map(WebApplication app, Store store, Auth auth, Hubs hubs)
    {
        hubs.On(Hub, "JoinBoard", (c, a) => c.Groups.Add("taskboard:" + a[0]));
        hubs.On(Hub, "LeaveBoard", (c, a) => c.Groups.Remove("taskboard:" + a[0]));
        IResult Changed(TaskBoard board, object answer)
        {
            hubs.Send("taskboard:" + board.BoardId, Hub, "BoardHasChanged", board.BoardId);
            return Json.Ok(answer);
        }

        app.MapGet("/api/groups/{id:int}/task-board", (HttpContext context, int id) => WithUser(context, store, auth, user =>
            store.GroupBoard(id, user) is { } board ? Json.Ok(store.ToDto(board)) : NotFound));

        app.MapGet("/api/user-task-boards/{id:int}", (HttpContext context, int id) => WithUser(context, store, auth, user =>
            store.Board(id, user) is { } board ? Json.Ok(store.ToDto(board)) : NotFound));

        // The board's group members whose name holds the term.
        app.MapGet("/api/user-task-boards/{id:int}/member-suggestions", (HttpContext context, int id, string searchTerm, int? skip, int? take) => WithUser(context, store, auth, user =>
        {
            if (store.Board(id, user) is not { } board) return NotFound;
            var members = store.Group(board.GroupId, user).MemberIds.Select(store.Member)
                .Where(m => m.DisplayName.Contains(searchTerm ?? "", StringComparison.OrdinalIgnoreCase)).OrderBy(m => m.DisplayName);
            return Json.Ok(members.Skip(skip ?? 0).Take(take ?? 20).ToList());
        }));

        app.MapPut("/api/user-task-boards/{id:int}/lists", async (HttpContext context, int id) =>
        {
            var body = await Json.ReadBody<UserTaskListDTO>(context.Request);
            return WithUser(context, store, auth, user =>
            {
                if (store.Board(id, user) is not { } board) return NotFound;
                if (string.IsNullOrWhiteSpace(body?.ListTitle)) return Json.Error(400, "A list needs a title.");
                return Changed(board, store.ToDto(board, store.AddList(board, body.ListTitle)));
            });
        });

        app.MapGet("/api/user-task-lists/{id:int}", (HttpContext context, int id) => WithUser(context, store, auth, user =>
            store.ListOf(id, user) is { List: not null } x ? Json.Ok(store.ToDto(x.Board, x.List)) : NotFound));

        app.MapGet("/api/user-task-lists/{id:int}/summary", (HttpContext context, int id) => WithUser(context, store, auth, user =>
            store.ListOf(id, user) is { List: not null } x ? Json.Ok(store.ToDto(x.Board, x.List)) : NotFound));

        app.MapPost("/api/user-task-lists/edit", async (HttpContext context) =>
        {
            var body = await Json.ReadBody<UserTaskListDTO>(context.Request);
            return WithUser(context, store, auth, user =>
            {
                if (store.ListOf(body?.ListId ?? 0, user) is not { List: not null } x) return NotFound;
                if (string.IsNullOrWhiteSpace(body.ListTitle)) return Json.Error(400, "A list needs a title.");
                x.List.ListTitle = body.ListTitle;
                return Changed(x.Board, true);
            });
        });

        app.MapPost("/api/user-task-lists/move", async (HttpContext context) =>
        {
            var body = await Json.ReadBody<UserTaskListMoveDTO>(context.Request);
            return WithUser(context, store, auth, user =>
            {
                if (store.ListOf(body?.ListId ?? 0, user) is not { List: not null } x) return NotFound;
                Store.MoveTo(x.Board.Lists, x.List, body.Position);
                return Changed(x.Board, true);
            });
        });

        app.MapDelete("/api/user-task-lists/{id:int}", (HttpContext context, int id) => WithUser(context, store, auth, user =>
        {
            if (store.ListOf(id, user) is not { List: not null } x) return NotFound;
            x.Board.Lists.Remove(x.List);
            return Changed(x.Board, true);
        }));

        app.MapPut("/api/user-task-lists/{id:int}/tasks", async (HttpContext context, int id) =>
        {
            var body = await Json.ReadBody<UserTaskSummaryDTO>(context.Request);
            return WithUser(context, store, auth, user =>
            {
                if (store.ListOf(id, user) is not { List: not null } x) return NotFound;
                if (string.IsNullOrWhiteSpace(body?.Title)) return Json.Error(400, "A task needs a title.");
                var task = store.AddTask(x.List, body.Title);
                return Changed(x.Board, new UserTaskSummaryDTO { TaskId = task.TaskId, Title = task.Title, Position = x.List.Tasks.Count });
            });
        });

        app.MapGet("/api/user-tasks/{id:int}", (HttpContext context, int id) => WithUser(context, store, auth, user =>
            store.TaskOf(id, user) is { Task: not null } x ? Json.Ok(store.ToDto(x.Board, x.List, x.Task)) : NotFound));

        // Title, description and members; the task's place changes only through move.
        app.MapPost("/api/user-tasks/edit", async (HttpContext context) =>
        {
            var body = await Json.ReadBody<UserTaskDTO>(context.Request);
            return WithUser(context, store, auth, user =>
            {
                if (store.TaskOf(body?.TaskId ?? 0, user) is not { Task: not null } x) return NotFound;
                if (string.IsNullOrWhiteSpace(body.Title)) return Json.Error(400, "A task needs a title.");
                x.Task.Title = body.Title;
                x.Task.Description = body.Description;
                if (body.Members != null) x.Task.MemberIds = body.Members.Select(m => m.UserId).Distinct().ToList();
                return Changed(x.Board, true);
            });
        });

        app.MapPost("/api/user-tasks/move", async (HttpContext context) =>
        {
            var body = await Json.ReadBody<UserTaskMoveDTO>(context.Request);
            return WithUser(context, store, auth, user =>
            {
                if (store.TaskOf(body?.TaskId ?? 0, user) is not { Task: not null } x) return NotFound;
                if (x.Board.Lists.FirstOrDefault(l => l.ListId == body.ListId) is not { } target) return Json.Error(400, "There is no such list on the board.");
                x.List.Tasks.Remove(x.Task);
                Store.MoveTo(target.Tasks, x.Task, body.Position);
                return Changed(x.Board, true);
            });
        });

        app.MapDelete("/api/user-tasks/{id:int}", (HttpContext context, int id) => WithUser(context, store, auth, user =>
        {
            if (store.TaskOf(id, user) is not { Task: not null } x) return NotFound;
            x.List.Tasks.Remove(x.Task);
            return Changed(x.Board, true);
        }));
    }

    private static IResult NotFound => Json.Error(404, "There is no such task board, list or task.");
}
