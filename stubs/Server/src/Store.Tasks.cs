// Stands in for the backend's task boards: each group's board, its lists in order and each list's
// tasks in order (a list's or task's Position is its place, from 1), and who each task is shared with.
using StudentEngage.Models.Dtos.UserTasks;

namespace CaldaTia.Server;

public class TaskBoard
{
    public int BoardId { get; set; }
    public int GroupId { get; set; }
    public string Name { get; set; }
    public List<TaskList> Lists { get; set; } = new();
}

public class TaskList
{
    public int ListId { get; set; }
    public string ListTitle { get; set; }
    public List<BoardTask> Tasks { get; set; } = new();
}

public class BoardTask
{
    public int TaskId { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public List<int> MemberIds { get; set; } = new();
}

public partial class Seed
{
    public List<TaskBoard> TaskBoards { get; set; } = new();
}

public partial class Store
{
    private int NextTaskId => Data.TaskBoards.SelectMany(b => b.Lists).SelectMany(l => l.Tasks).Select(t => t.TaskId).DefaultIfEmpty(7000).Max() + 1;
    private int NextListId => Data.TaskBoards.SelectMany(b => b.Lists).Select(l => l.ListId).DefaultIfEmpty(600).Max() + 1;

    /// <summary>The group's board, made empty on first use; null when the user cannot see the group.</summary>
    public TaskBoard GroupBoard(int groupId, User user)
    {
        if (Group(groupId, user) == null) return null;
        var board = Data.TaskBoards.FirstOrDefault(b => b.GroupId == groupId);
        if (board == null)
            Data.TaskBoards.Add(board = new TaskBoard { BoardId = Data.TaskBoards.Select(b => b.BoardId).DefaultIfEmpty(500).Max() + 1, GroupId = groupId });
        return board;
    }

    /// <summary>The board with this id in a group the user can see, or null.</summary>
    public TaskBoard Board(int boardId, User user) => Data.TaskBoards.FirstOrDefault(b => b.BoardId == boardId && Group(b.GroupId, user) != null);

    public (TaskBoard Board, TaskList List) ListOf(int listId, User user) =>
        Data.TaskBoards.SelectMany(b => b.Lists.Select(l => (b, l))).FirstOrDefault(x => x.l.ListId == listId && Group(x.b.GroupId, user) != null);

    public (TaskBoard Board, TaskList List, BoardTask Task) TaskOf(int taskId, User user) =>
        Data.TaskBoards.SelectMany(b => b.Lists.SelectMany(l => l.Tasks.Select(t => (b, l, t)))).FirstOrDefault(x => x.t.TaskId == taskId && Group(x.b.GroupId, user) != null);

    public TaskList AddList(TaskBoard board, string title)
    {
        var list = new TaskList { ListId = NextListId, ListTitle = title };
        board.Lists.Add(list);
        return list;
    }

    public BoardTask AddTask(TaskList list, string title)
    {
        var task = new BoardTask { TaskId = NextTaskId, Title = title };
        list.Tasks.Add(task);
        return task;
    }

    /// <summary>Takes the item out and puts it at position (from 1; null or past the end: last).</summary>
    public static void MoveTo<T>(List<T> items, T item, int? position)
    {
        items.Remove(item);
        items.Insert(Math.Clamp((position ?? int.MaxValue) - 1, 0, items.Count), item);
    }

    public UserTaskMemberDTO Member(int profileId)
    {
        var user = Data.Users.FirstOrDefault(u => u.ProfileId == profileId);
        var name = user?.DisplayName ?? "";
        return new UserTaskMemberDTO { UserId = profileId, DisplayName = name, Initials = string.Concat(name.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(w => w[0])) };
    }

    public UserTaskListDTO ToDto(TaskBoard board, TaskList list) => new()
    {
        ListId = list.ListId, BoardId = board.BoardId, ListTitle = list.ListTitle, Position = board.Lists.IndexOf(list) + 1,
        Tasks = list.Tasks.Select((t, i) => new UserTaskSummaryDTO { TaskId = t.TaskId, Title = t.Title, Position = i + 1 }).ToList(),
    };

    public UserTaskBoardDTO ToDto(TaskBoard board) => new() { BoardId = board.BoardId, Name = board.Name, Lists = board.Lists.Select(l => ToDto(board, l)).ToList() };

    public UserTaskDTO ToDto(TaskBoard board, TaskList list, BoardTask task) => new()
    {
        TaskId = task.TaskId, BoardId = board.BoardId, ListId = list.ListId, ListTitle = list.ListTitle, Position = list.Tasks.IndexOf(task) + 1,
        Title = task.Title, Description = task.Description, Members = task.MemberIds.Select(Member).ToList(),
    };
}
