using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Security.Claims;
using System.Security.Cryptography.X509Certificates;
using Refit;

namespace Refit.Implementation
{
    internal static partial class Generated
    {
        private partial class CaldaTiaCoreNetworkITorrarelApi : global::CaldaTia.Core.Network.ITorrarelApi
        {
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Institutions.InstitutionDTO>> GetPremises(string appName, string nameFilter)
            {
                object[] arguments = new object[] { appName, nameFilter };
                var ______return = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Institutions.InstitutionDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetPremises", ______typeParameters93)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> ChangeGroupPassword(int id, string data)
            {
                object[] arguments = new object[] { id, data };
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("ChangeGroupPassword", ______typeParameters94)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> AddGroupAdminToGroup(int id, string data)
            {
                object[] arguments = new object[] { id, data };
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("AddGroupAdminToGroup", ______typeParameters95)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> JoinGroup(int id, string password)
            {
                object[] arguments = new object[] { id, password };
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("JoinGroup", ______typeParameters96)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> LeaveGroup(int id)
            {
                object[] arguments = new object[] { id };
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("LeaveGroup", ______typeParameters97)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.AbuseReportDescriptions.AbuseReportingDescriptionDTO> GetPagePostCommentReportDescription(int pagePostCommentId)
            {
                object[] arguments = new object[] { pagePostCommentId };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.AbuseReportDescriptions.AbuseReportingDescriptionDTO>)requestBuilder.BuildRestResultFuncForMethod("GetPagePostCommentReportDescription", ______typeParameters98)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.AbuseReportDescriptions.AbuseReportingDescriptionDTO> GetGroupPostReportDescription(int groupPostId)
            {
                object[] arguments = new object[] { groupPostId };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.AbuseReportDescriptions.AbuseReportingDescriptionDTO>)requestBuilder.BuildRestResultFuncForMethod("GetGroupPostReportDescription", ______typeParameters99)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<string>> GetGallery(int profileId, int pageNumber, int pageSize)
            {
                object[] arguments = new object[] { profileId, pageNumber, pageSize };
                var ______return = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<string>>)requestBuilder.BuildRestResultFuncForMethod("GetGallery", ______typeParameters100)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Messages.ApiMessageDTO> SendMessage(global::StudentEngage.Models.Dtos.Messages.ApiMessageUpdateDTO data)
            {
                object[] arguments = new object[] { data };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Messages.ApiMessageDTO>)requestBuilder.BuildRestResultFuncForMethod("SendMessage", ______typeParameters101)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Messages.ApiMessageDTO>> GetMessages(int messageThreadId, int pageNumber, int pageSize)
            {
                object[] arguments = new object[] { messageThreadId, pageNumber, pageSize };
                var ______return = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Messages.ApiMessageDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetMessages", ______typeParameters102)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> GetUsageStandards()
            {
                object[] arguments = Array.Empty<object>();
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("GetUsageStandards", new global::System.Type[] {  })(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.SelfRegistration.RegistrationFormDTO> GetRegistrationForm(int institutionId)
            {
                object[] arguments = new object[] { institutionId };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.SelfRegistration.RegistrationFormDTO>)requestBuilder.BuildRestResultFuncForMethod("GetRegistrationForm", ______typeParameters103)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageThreadSummaryDTO> GetOlderMessages(int messageThreadId, int oldestMessageId, int numberOfMessages)
            {
                object[] arguments = new object[] { messageThreadId, oldestMessageId, numberOfMessages };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageThreadSummaryDTO>)requestBuilder.BuildRestResultFuncForMethod("GetOlderMessages", ______typeParameters104)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.SelfRegistration.RegistrationResponseDTO> RegisterWithPassword(global::StudentEngage.Models.Dtos.SelfRegistration.RegistrationFormDTO data)
            {
                object[] arguments = new object[] { data };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.SelfRegistration.RegistrationResponseDTO>)requestBuilder.BuildRestResultFuncForMethod("RegisterWithPassword", ______typeParameters105)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Authentication.ApiUserIdentificationDTO> SetPassword(int locationId, string username, string oldPassword, string newPassword)
            {
                object[] arguments = new object[] { locationId, username, oldPassword, newPassword };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Authentication.ApiUserIdentificationDTO>)requestBuilder.BuildRestResultFuncForMethod("SetPassword", ______typeParameters106)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Authentication.ApiUserIdentificationDTO> AcceptTermsAndConditions(int locationId, string username, string password, bool data)
            {
                object[] arguments = new object[] { locationId, username, password, data };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Authentication.ApiUserIdentificationDTO>)requestBuilder.BuildRestResultFuncForMethod("AcceptTermsAndConditions", ______typeParameters107)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Authentication.ApiUserIdentificationDTO> AcceptTermsAndConditionsForAuth(int institutionId, string outhToken)
            {
                object[] arguments = new object[] { institutionId, outhToken };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Authentication.ApiUserIdentificationDTO>)requestBuilder.BuildRestResultFuncForMethod("AcceptTermsAndConditionsForAuth", ______typeParameters108)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Authentication.ApiUserIdentificationDTO> AcceptTermsAndConditionsWhileLoggedIn(int confirmedTsandcsId)
            {
                object[] arguments = new object[] { confirmedTsandcsId };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Authentication.ApiUserIdentificationDTO>)requestBuilder.BuildRestResultFuncForMethod("AcceptTermsAndConditionsWhileLoggedIn", ______typeParameters109)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiConnectionDTO>> SearchConnections(string startsWith, string status, int pageNumber, int pageSize)
            {
                object[] arguments = new object[] { startsWith, status, pageNumber, pageSize };
                var ______return = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiConnectionDTO>>)requestBuilder.BuildRestResultFuncForMethod("SearchConnections", ______typeParameters110)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> CanChangeDisplayName()
            {
                object[] arguments = Array.Empty<object>();
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("CanChangeDisplayName", new global::System.Type[] {  })(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> AcceptGroupInvite(int id)
            {
                object[] arguments = new object[] { id };
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("AcceptGroupInvite", ______typeParameters111)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> RejectGroupInvite(int id)
            {
                object[] arguments = new object[] { id };
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("RejectGroupInvite", ______typeParameters112)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Profile.ApiConnectionDTO> UpdateConnectionStatus(int id, string status)
            {
                object[] arguments = new object[] { id, status };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Profile.ApiConnectionDTO>)requestBuilder.BuildRestResultFuncForMethod("UpdateConnectionStatus", ______typeParameters113)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Profile.ApiConnectionDTO> UpdateConnectionStatusByProfileId(int profileId, string status)
            {
                object[] arguments = new object[] { profileId, status };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Profile.ApiConnectionDTO>)requestBuilder.BuildRestResultFuncForMethod("UpdateConnectionStatusByProfileId", ______typeParameters114)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> UnblockProfile(int id)
            {
                object[] arguments = new object[] { id };
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("UnblockProfile", ______typeParameters115)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> RegisterForNotifications(string deviceId, global::StudentEngage.Models.MobileDeviceTypes deviceType)
            {
                object[] arguments = new object[] { deviceId, deviceType };
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("RegisterForNotifications", ______typeParameters116)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> RegisterForNotificationsV2(string deviceId, global::StudentEngage.Models.MobileDeviceTypes deviceType, string deviceInfo)
            {
                object[] arguments = new object[] { deviceId, deviceType, deviceInfo };
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("RegisterForNotificationsV2", ______typeParameters117)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>> GetGroupNonAdmins(int id, string filter, int pageNumber, int pageSize)
            {
                object[] arguments = new object[] { id, filter, pageNumber, pageSize };
                var ______return = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetGroupNonAdmins", ______typeParameters118)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>> GetGroupNonMembers(int id, string filter, int pageNumber, int pageSize)
            {
                object[] arguments = new object[] { id, filter, pageNumber, pageSize };
                var ______return = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetGroupNonMembers", ______typeParameters119)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Groups.ApiGroupDTO>> GetGroups(string startsWith, string requestedStatus, int pageNumber, int pageSize)
            {
                object[] arguments = new object[] { startsWith, requestedStatus, pageNumber, pageSize };
                var ______return = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Groups.ApiGroupDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetGroups", ______typeParameters120)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Posts.PostedFileDTO>> GetGroupImages(int groupId, int skip, int take, string sortBy, string sortOrder)
            {
                object[] arguments = new object[] { groupId, skip, take, sortBy, sortOrder };
                var ______return = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Posts.PostedFileDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetGroupImages", ______typeParameters121)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Posts.PostedFileDTO>> GetGroupFiles(int groupId, int skip, int take, string sortBy, string sortOrder)
            {
                object[] arguments = new object[] { groupId, skip, take, sortBy, sortOrder };
                var ______return = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Posts.PostedFileDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetGroupFiles", ______typeParameters122)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Groups.ApiGroupDTO> GetGroup(int id)
            {
                object[] arguments = new object[] { id };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Groups.ApiGroupDTO>)requestBuilder.BuildRestResultFuncForMethod("GetGroup", ______typeParameters123)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> LikeGroupPost(string data)
            {
                object[] arguments = new object[] { data };
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("LikeGroupPost", ______typeParameters124)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> UnlikeGroupPost(string data)
            {
                object[] arguments = new object[] { data };
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("UnlikeGroupPost", ______typeParameters125)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> LikeProfilePost(string data)
            {
                object[] arguments = new object[] { data };
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("LikeProfilePost", ______typeParameters126)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> UnlikeProfilePost(string data)
            {
                object[] arguments = new object[] { data };
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("UnlikeProfilePost", ______typeParameters127)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Enquiries.EnquiriesDTO> GetEnquiries()
            {
                object[] arguments = Array.Empty<object>();
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Enquiries.EnquiriesDTO>)requestBuilder.BuildRestResultFuncForMethod("GetEnquiries", new global::System.Type[] {  })(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Applications.ApplicationsDTO> GetApplications()
            {
                object[] arguments = Array.Empty<object>();
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Applications.ApplicationsDTO>)requestBuilder.BuildRestResultFuncForMethod("GetApplications", new global::System.Type[] {  })(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<string> GetExternalLinkUrl(string type, string parameters, string accessToken)
            {
                object[] arguments = new object[] { type, parameters, accessToken };
                var ______return = (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("GetExternalLinkUrl", ______typeParameters128)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.StudyRoutes.StudyRouteDTO> GetStudyRoute()
            {
                object[] arguments = Array.Empty<object>();
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.StudyRoutes.StudyRouteDTO>)requestBuilder.BuildRestResultFuncForMethod("GetStudyRoute", new global::System.Type[] {  })(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.StudyGoals.StudyGoalsDTO> GetStudyGoals()
            {
                object[] arguments = Array.Empty<object>();
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.StudyGoals.StudyGoalsDTO>)requestBuilder.BuildRestResultFuncForMethod("GetStudyGoals", new global::System.Type[] {  })(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Exams.ExamsDTO> GetExams()
            {
                object[] arguments = Array.Empty<object>();
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Exams.ExamsDTO>)requestBuilder.BuildRestResultFuncForMethod("GetExams", new global::System.Type[] {  })(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Timetable.TimetablesDTO> GetTimetable(global::System.DateTime start, global::System.DateTime end)
            {
                object[] arguments = new object[] { start, end };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Timetable.TimetablesDTO>)requestBuilder.BuildRestResultFuncForMethod("GetTimetable", ______typeParameters129)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::CaldaTia.Core.ViewModels.Dto.UserPermissionsAndInteractions.UserEdgeRoleDto> GetEdgeRoleInfo(string accessToken)
            {
                object[] arguments = new object[] { accessToken };
                var ______return = (global::System.Threading.Tasks.Task<global::CaldaTia.Core.ViewModels.Dto.UserPermissionsAndInteractions.UserEdgeRoleDto>)requestBuilder.BuildRestResultFuncForMethod("GetEdgeRoleInfo", ______typeParameters130)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Authentication.EdgeTokenDTO> GetEdgeToken()
            {
                object[] arguments = Array.Empty<object>();
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Authentication.EdgeTokenDTO>)requestBuilder.BuildRestResultFuncForMethod("GetEdgeToken", new global::System.Type[] {  })(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.General.ExternalLinkDTO> GetProspectusLandingPage(string appName)
            {
                object[] arguments = new object[] { appName };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.General.ExternalLinkDTO>)requestBuilder.BuildRestResultFuncForMethod("GetProspectusLandingPage", ______typeParameters131)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Authentication.ApiUserIdentificationDTO> global::CaldaTia.Core.Network.ITorrarelApi.LoginWithUserNameAndPassword(global::StudentEngage.Models.Dtos.Authentication.ApiUserIdentificationRequestDTO request)
            {
                object[] arguments = new object[] { request };
                var ______return = (global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Authentication.ApiUserIdentificationDTO>)requestBuilder.BuildRestResultFuncForMethod("LoginWithUserNameAndPassword", ______typeParameters132)(Client, arguments);
                try
                {
                    return await ______return.ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
        }
    }
}
