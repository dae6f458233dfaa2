namespace StudentEngage.Models.Dtos.General
{
    /// <summary>
    /// The plain reply of a call that returns no data of its own: whether it worked, a message,
    /// and whatever Result it carries. The MobileApi reply under the current DTO set's namespace.
    /// </summary>
    public class ApiResponseDTO : MobileApi.ApiResponseDto
    {
    }
}
