namespace StudentEngage.Models.Dtos.InstantMessaging
{
    /// <summary>
    /// The thread a creation request opened (or the existing one it matched).
    /// </summary>
    public class NewThreadCreationDTO
    {
        public int ThreadId { get; set; }
    }
}
