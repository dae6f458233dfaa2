namespace StudentEngage.Models.Dtos.UserTasks
{
    /// <summary>
    /// A task as a list shows it: its title and its place in the list (null when not yet
    /// placed).
    /// </summary>
    public class UserTaskSummaryDTO
    {
        public int TaskId { get; set; }
        public string Title { get; set; }
        public int? Position { get; set; }
    }
}
