/*
 * Drives self-registration against a form fetched from the API. Initialise must run first, because
 * RegistrationForm stays null until then. After that, UpdateFieldValue fills in field values, and
 * RegisterWithPassword checks the password confirmation locally before sending the form. It
 * reports the result through the request's callbacks.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using StudentEngage.Models.Dtos.SelfRegistration;
using CaldaTia.Core.Environment;
using CaldaTia.Localization.Resources;
using System;

namespace CaldaTia.Shared.Registration
{
    public class SelfRegistrar : ISelfRegistrar
    {
        #region Properties

        public IEnumerable<RegistrationFieldDTO> Fields => RegistrationForm.Fields;

        public RegistrationFormDTO RegistrationForm { get; set; }

        private TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;

        #endregion

        #region Public methods

        public void UpdateFieldValue(string name, string value)
        {
            // The match ignores case and takes the first field found. An unknown name is silently
            // ignored.
            var field = RegistrationForm.Fields.FirstOrDefault(f => f.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (field != null)
            {
                field.Value = value;
            }
        }

        public async Task RegisterWithPassword(IRegistrationRequest registrationRequest)
        {
            // A mismatch is reported without any API call.
            if (registrationRequest.Password != registrationRequest.PasswordConfirmation)
            {
				registrationRequest.DetailsFailedRegistration(PasswordMatchFailedMessage);
                return;
            }

            RegistrationForm.Password = registrationRequest.Password;
            var response = await TorrarelApi.RegisterWithPassword(RegistrationForm);
            // Success needs a non-null response with Success true. Otherwise the failure message
            // is the response's Message, or null when there is no response.
            if (response?.Success == true)
            {
                registrationRequest.DetailsWereRegistered(response.Username, response.Password);
            }
            else
            {
                registrationRequest.DetailsFailedRegistration(response?.Message);
            }
        }

        #endregion

        #region Helper Properties

        /// <summary>
        /// Public field read from resources when the registrar is constructed, and it can be
        /// replaced before registering.
        /// </summary>
        public string PasswordMatchFailedMessage = AppResources.PasswordNotMatched;

        #endregion

        public virtual async Task Initialise(int institutionId)
        {
            RegistrationForm = await TorrarelApi.GetRegistrationForm(institutionId);
        }
    }
}
