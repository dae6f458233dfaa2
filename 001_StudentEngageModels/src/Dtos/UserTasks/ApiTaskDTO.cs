namespace StudentEngage.Models.Dtos.UserTasks
{
    /// <summary>
    /// A task of the tasks screen. The screen lists none yet and reads no field of it.
    /// </summary>
    public class ApiTaskDTO
    {
    }
}
