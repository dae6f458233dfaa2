/*
 * Fields lists the form, and UpdateFieldValue sets a value by field name. RegisterWithPassword
 * answers through the request passed to it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.SelfRegistration;

namespace CaldaTia.Shared.Registration;

public interface ISelfRegistrar
{
    IEnumerable<RegistrationFieldDTO> Fields { get; }

    void UpdateFieldValue(string name, string value);

    Task RegisterWithPassword(IRegistrationRequest registrationRequest);
}
