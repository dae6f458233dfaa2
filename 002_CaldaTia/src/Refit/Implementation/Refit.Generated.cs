#nullable disable
#pragma warning disable
namespace Refit.Implementation
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Collections.Generic;

    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;

    static partial class Generated
    {
        partial class CaldaTiaCoreNetworkITorrarelApi : global::CaldaTia.Core.Network.ITorrarelApi
        {

        
            /// <summary>
            /// Each method packs its arguments into an object array in the same order as the
            /// parameters of the matching ITorrarelApi member. The Refit request builder then turns that
            /// array into one HTTP call on Client. The name string, the type-parameter array and
            /// the cast must all agree with that interface member. If any of them drifts, the call
            /// fails at run time rather than at build time.
            /// </summary>
            public async Task<string> MoveUserTask(global::StudentEngage.Models.Dtos.UserTasks.UserTaskMoveDTO data)
            {
                // Refit matches array slot 0 to the interface method's first parameter, so the
                // value is linked to its parameter by position, not by name.
                var ______arguments = new object[] { data };
                // This call sits before the try block. Any exception it raises reaches the caller
                // directly and never passes through the catch below. The function is looked up
                // again on every call; nothing is cached in this method.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("MoveUserTask", ______typeParameters45);
                try
                {
                    // The function returns a plain object, so the cast to Task<string> must match
                    // the interface's return type exactly, or an InvalidCastException is raised
                    // before anything is awaited. ConfigureAwait(false) lets the continuation run
                    // without the caller's synchronization context.
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    // Throws the caught exception object again, so the caller receives the same
                    // exception type and message that the request produced.
                    throw ex;
                }
            }

        
            /// <summary>
            /// searchTerm is the only reference-typed argument. With nullable checks off, a null is
            /// stored in the array as null, just like any other value.
            /// </summary>
            public async Task<List<global::StudentEngage.Models.Dtos.UserTasks.UserTaskMemberDTO>> SuggestTaskMembers(int boardId, string searchTerm, int skip, int take)
            {
                // The order boardId, searchTerm, skip, take must stay the interface's order. skip
                // and take are both ints, so swapping them still compiles but sends the wrong
                // window: skip 20, take 10 would become skip 10, take 20.
                var ______arguments = new object[] { boardId, searchTerm, skip, take };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SuggestTaskMembers", ______typeParameters46);
                try
                {
                    // The cast names the full type Task<List<UserTaskMemberDTO>>. Task<T> is not
                    // covariant, so an interface declaring Task<IEnumerable<...>> would fail this
                    // cast even though List implements IEnumerable.
                    return await ((Task<List<global::StudentEngage.Models.Dtos.UserTasks.UserTaskMemberDTO>>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            /// <summary>
            /// Same shape as MoveUserTask, but keyed by the name EditUserTask and its own
            /// type-parameter array. The two therefore resolve to separate request descriptions
            /// even though each takes one DTO and returns a string.
            /// </summary>
            public async Task<string> EditUserTask(global::StudentEngage.Models.Dtos.UserTasks.UserTaskDTO data)
            {
                var ______arguments = new object[] { data };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("EditUserTask", ______typeParameters47);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            /// <summary>
            /// The single-argument array has the same layout as MoveUserTask's, but it holds a
            /// UserTaskListMoveDTO.
            /// </summary>
            public async Task<string> MoveUserTaskList(global::StudentEngage.Models.Dtos.UserTasks.UserTaskListMoveDTO data)
            {
                var ______arguments = new object[] { data };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("MoveUserTaskList", ______typeParameters48);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            /// <summary>
            /// The body DTO goes in slot 0 and listId in slot 1. The awaited UserTaskSummaryDTO
            /// comes from the response and is a different object from the data instance passed in.
            /// </summary>
            public async Task<global::StudentEngage.Models.Dtos.UserTasks.UserTaskSummaryDTO> PutUserTask(global::StudentEngage.Models.Dtos.UserTasks.UserTaskSummaryDTO data, int listId)
            {
                var ______arguments = new object[] { data, listId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("PutUserTask", ______typeParameters49);
                try
                {
                    return await ((Task<global::StudentEngage.Models.Dtos.UserTasks.UserTaskSummaryDTO>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<global::StudentEngage.Models.Dtos.UserTasks.UserTaskListDTO> PutUserTaskList(global::StudentEngage.Models.Dtos.UserTasks.UserTaskListDTO data, int boardId)
            {
                // The same two-slot layout as PutUserTask, with boardId in place of listId. Both
                // ints are forwarded without any range check here.
                var ______arguments = new object[] { data, boardId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("PutUserTaskList", ______typeParameters50);
                try
                {
                    return await ((Task<global::StudentEngage.Models.Dtos.UserTasks.UserTaskListDTO>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            /// <summary>
            /// taskId is forwarded as given. 0 or a negative number is not rejected here and
            /// reaches the request function unchanged.
            /// </summary>
            public async Task<global::StudentEngage.Models.Dtos.UserTasks.UserTaskDTO> GetUserTask(int taskId)
            {
                var ______arguments = new object[] { taskId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetUserTask", ______typeParameters51);
                try
                {
                    return await ((Task<global::StudentEngage.Models.Dtos.UserTasks.UserTaskDTO>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageDetailsDTO> GetInstantMessageDetails(int threadId, int messageId)
            {
                // threadId and messageId are both ints, so the compiler cannot detect them being
                // swapped. Slot 0 must remain threadId to match the interface order.
                var ______arguments = new object[] { threadId, messageId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetInstantMessageDetails", ______typeParameters52);
                try
                {
                    return await ((Task<global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageDetailsDTO>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> MessageHasBeenRead(int messageThreadId)
            {
                // The string result is returned as it comes from the request function; this method
                // does no parsing or checking of it.
                var ______arguments = new object[] { messageThreadId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("MessageHasBeenRead", ______typeParameters53);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> ChangeMessageThreadTitle(int messageThreadId, string newTitle)
            {
                // newTitle may be null or empty, because nullable checks are off and no test is
                // made before the array is built.
                var ______arguments = new object[] { messageThreadId, newTitle };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ChangeMessageThreadTitle", ______typeParameters54);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            /// <summary>
            /// The request type NewThreadCreationRequestDTO and the result type
            /// NewThreadCreationDTO differ, so the cast must name the result type, not the argument
            /// type.
            /// </summary>
            public async Task<global::StudentEngage.Models.Dtos.InstantMessaging.NewThreadCreationDTO> CreateThread(global::StudentEngage.Models.Dtos.InstantMessaging.NewThreadCreationRequestDTO data)
            {
                var ______arguments = new object[] { data };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateThread", ______typeParameters55);
                try
                {
                    return await ((Task<global::StudentEngage.Models.Dtos.InstantMessaging.NewThreadCreationDTO>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            /// <summary>
            /// Unlike SuggestTaskMembers, this returns a single RecipientSuggestionDTO rather than
            /// a list, so the cast below names that single type.
            /// </summary>
            public async Task<global::StudentEngage.Models.Dtos.InstantMessageRecipients.RecipientSuggestionDTO> SuggestRecipients(string searchTerm, int skip, int take)
            {
                var ______arguments = new object[] { searchTerm, skip, take };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SuggestRecipients", ______typeParameters56);
                try
                {
                    return await ((Task<global::StudentEngage.Models.Dtos.InstantMessageRecipients.RecipientSuggestionDTO>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            /// <summary>
            /// data is a string rather than a stream or byte array. Any image content must
            /// therefore already be text before it is placed in slot 1.
            /// </summary>
            public async Task<global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageDTO> SendImageMessage(int messageThreadId, string data)
            {
                var ______arguments = new object[] { messageThreadId, data };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SendImageMessage", ______typeParameters57);
                try
                {
                    return await ((Task<global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageDTO>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageThreadSummaryDTO> GetMessageThread(int messageThreadId, int numberOfMessages)
            {
                // numberOfMessages is forwarded as given. Any limit on how many messages come back
                // is applied outside this method.
                var ______arguments = new object[] { messageThreadId, numberOfMessages };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetMessageThread", ______typeParameters58);
                try
                {
                    return await ((Task<global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageThreadSummaryDTO>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<List<global::StudentEngage.Models.Dtos.Profile.UserProfileSummaryDTO>> GetParticipants(int messageThreadId, int skip, int take)
            {
                // messageThreadId, skip, take fill slots 0 to 2 in that order. The list in the
                // result is whatever the request yields; it is not trimmed or counted here.
                var ______arguments = new object[] { messageThreadId, skip, take };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetParticipants", ______typeParameters59);
                try
                {
                    return await ((Task<List<global::StudentEngage.Models.Dtos.Profile.UserProfileSummaryDTO>>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> UnregisterForNotifications(string deviceToken, string deviceType)
            {
                // Both arguments are strings, so swapping deviceToken and deviceType still
                // compiles. Only the slot order keeps them apart.
                var ______arguments = new object[] { deviceToken, deviceType };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("UnregisterForNotifications", ______typeParameters60);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<List<global::StudentEngage.Models.Dtos.Profile.UserProfileSummaryDTO>> GetViewableUsersAttendingEvent(int eventId, int skip, int take, string startsWith)
            {
                // startsWith comes last, after the three ints, so slot 3 is the only reference
                // value. A null there is passed on as null.
                var ______arguments = new object[] { eventId, skip, take, startsWith };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetViewableUsersAttendingEvent", ______typeParameters61);
                try
                {
                    return await ((Task<List<global::StudentEngage.Models.Dtos.Profile.UserProfileSummaryDTO>>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>> GetBlockedProfiles(int pageNumber, int pageSize, string startsWith)
            {
                // pageNumber and pageSize are passed as they are. No conversion between page
                // numbers and skip/take offsets happens here, unlike the skip-based methods above.
                var ______arguments = new object[] { pageNumber, pageSize, startsWith };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetBlockedProfiles", ______typeParameters62);
                try
                {
                    return await ((Task<List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            /// <summary>
            /// The same one-int layout as BlockProfile and DeleteGroup. The name string alone
            /// selects which request is built.
            /// </summary>
            public async Task<string> RemoveGroupPost(int id)
            {
                var ______arguments = new object[] { id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("RemoveGroupPost", ______typeParameters63);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> BlockProfile(int id)
            {
                // id in slot 0 is the only input. The string result is returned without being
                // checked for success text.
                var ______arguments = new object[] { id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("BlockProfile", ______typeParameters64);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>> SearchGroupAdmins(int pageNumber, int pageSize, string filter, int groupId)
            {
                // SearchGroupAdmins and SearchGroupMembers share identical argument lists, with
                // groupId in slot 3. Only the name string and the type-parameter array separate
                // the two calls.
                var ______arguments = new object[] { pageNumber, pageSize, filter, groupId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SearchGroupAdmins", ______typeParameters65);
                try
                {
                    return await ((Task<List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>> SearchGroupMembers(int pageNumber, int pageSize, string filter, int groupId)
            {
                // Same slot order as SearchGroupAdmins: pageNumber, pageSize, filter, groupId.
                var ______arguments = new object[] { pageNumber, pageSize, filter, groupId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SearchGroupMembers", ______typeParameters66);
                try
                {
                    return await ((Task<List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            /// <summary>
            /// createGroup is the only argument. The returned ApiGroupDTO is the awaited response,
            /// not the input object.
            /// </summary>
            public async Task<global::StudentEngage.Models.Dtos.Groups.ApiGroupDTO> CreateNewGroup(global::StudentEngage.Models.Dtos.Groups.ApiCreateGroupDTO createGroup)
            {
                var ______arguments = new object[] { createGroup };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateNewGroup", ______typeParameters67);
                try
                {
                    return await ((Task<global::StudentEngage.Models.Dtos.Groups.ApiGroupDTO>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> DeleteGroup(int id)
            {
                // id is forwarded unchecked. A failed request surfaces as an exception from the
                // await, which the catch throws again.
                var ______arguments = new object[] { id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("DeleteGroup", ______typeParameters68);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            /// <summary>
            /// UpdateGroupDisplayName, UpdateGroupWebsite and UpdateGroupWebsiteName all pass an
            /// int then a string. A value meant for one method but sent through another still
            /// compiles, because the signatures match.
            /// </summary>
            public async Task<string> UpdateGroupDisplayName(int id, string newDisplayName)
            {
                var ______arguments = new object[] { id, newDisplayName };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("UpdateGroupDisplayName", ______typeParameters69);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> UpdateGroupWebsite(int id, string newWebsite)
            {
                // newWebsite is sent as plain text. It is not parsed or validated as an address
                // here.
                var ______arguments = new object[] { id, newWebsite };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("UpdateGroupWebsite", ______typeParameters70);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> UpdateGroupWebsiteName(int id, string newWebsiteName)
            {
                // The same int-then-string layout as UpdateGroupWebsite, with newWebsiteName in
                // slot 1.
                var ______arguments = new object[] { id, newWebsiteName };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("UpdateGroupWebsiteName", ______typeParameters71);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> UpdateGroupIsReadOnly(int id, bool isReadOnly)
            {
                // isReadOnly goes into the array as a boxed bool. Both true and false are sent,
                // since nothing filters the value here.
                var ______arguments = new object[] { id, isReadOnly };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("UpdateGroupIsReadOnly", ______typeParameters72);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> UploadGroupPhoto(int id, string data)
            {
                // This takes a string like SendImageMessage does, but returns a plain string
                // rather than a message DTO, so its cast targets Task<string>.
                var ______arguments = new object[] { id, data };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("UploadGroupPhoto", ______typeParameters73);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>> GetProfileSummary(int id, int pageNumber, int pageSize, string startsWith)
            {
                // GetProfileSummary and SearchAllUsers have the same parameter list and result
                // type. Only the name passed to the request builder decides which request is
                // built.
                var ______arguments = new object[] { id, pageNumber, pageSize, startsWith };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetProfileSummary", ______typeParameters74);
                try
                {
                    return await ((Task<List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>> SearchAllUsers(int id, int pageNumber, int pageSize, string startsWith)
            {
                // Slot order id, pageNumber, pageSize, startsWith matches GetProfileSummary.
                var ______arguments = new object[] { id, pageNumber, pageSize, startsWith };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SearchAllUsers", ______typeParameters75);
                try
                {
                    return await ((Task<List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<global::StudentEngage.Models.Dtos.Pages.Posts.UserPagePostCommentDTO> PostComment(global::StudentEngage.Models.Dtos.Pages.Posts.NewUserPagePostCommentDTO data, int id)
            {
                // Here the DTO comes first and the int id second, which is the reverse of
                // SendReportDescription's id-then-data order. Each array must follow its own
                // interface member.
                var ______arguments = new object[] { data, id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("PostComment", ______typeParameters76);
                try
                {
                    return await ((Task<global::StudentEngage.Models.Dtos.Pages.Posts.UserPagePostCommentDTO>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO> MakeGroupCommentAsync(global::StudentEngage.Models.Dtos.Posts.ApiCommentUpdateDTO data)
            {
                // MakeGroupCommentAsync and MakeCommentAsync take and return the same types.
                // Choosing the wrong one still compiles and casts correctly, but builds the other
                // request.
                var ______arguments = new object[] { data };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("MakeGroupCommentAsync", ______typeParameters77);
                try
                {
                    return await ((Task<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO> MakeCommentAsync(global::StudentEngage.Models.Dtos.Posts.ApiCommentUpdateDTO data)
            {
                // Same layout as MakeGroupCommentAsync, resolved under the name MakeCommentAsync.
                var ______arguments = new object[] { data };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("MakeCommentAsync", ______typeParameters78);
                try
                {
                    return await ((Task<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<global::ApiPostDTO> GetGroupPost(int id)
            {
                var ______arguments = new object[] { id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetGroupPost", ______typeParameters79);
                try
                {
                    // ApiPostDTO is referenced through global:: with no namespace, so the cast
                    // relies on that type living in the global namespace.
                    return await ((Task<global::ApiPostDTO>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<global::ApiPostDTO> GetProfilePostTaskAsync(int profilePostId)
            {
                // The same return type as GetGroupPost, with profilePostId as the only argument.
                var ______arguments = new object[] { profilePostId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetProfilePostTaskAsync", ______typeParameters80);
                try
                {
                    return await ((Task<global::ApiPostDTO>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<List<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO>> GetProfileComments(int postId, int pageNumber, int pageSize)
            {
                // postId, pageNumber, pageSize fill slots 0 to 2. GetGroupComments uses the
                // identical layout under a different name.
                var ______arguments = new object[] { postId, pageNumber, pageSize };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetProfileComments", ______typeParameters81);
                try
                {
                    return await ((Task<List<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO>>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<List<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO>> GetGroupComments(int postId, int pageNumber, int pageSize)
            {
                // Matches GetProfileComments slot for slot; only the name and the type-parameter
                // array differ.
                var ______arguments = new object[] { postId, pageNumber, pageSize };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetGroupComments", ______typeParameters82);
                try
                {
                    return await ((Task<List<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO>>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<List<global::StudentEngage.Models.Dtos.Messages.ApiMessageThreadDTO>> GetMessageThreads(int pageNumber, int pageSize)
            {
                // Only paging values are sent. Both are ints forwarded without bounds checks, so 0
                // or negative sizes go through unchanged.
                var ______arguments = new object[] { pageNumber, pageSize };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetMessageThreads", ______typeParameters83);
                try
                {
                    return await ((Task<List<global::StudentEngage.Models.Dtos.Messages.ApiMessageThreadDTO>>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<global::StudentEngage.Models.Dtos.Profile.ApiConnectionDTO> AddNewConnection(int id)
            {
                // The result is a single ApiConnectionDTO cast from the function's object; a
                // list-returning interface member would fail this cast.
                var ______arguments = new object[] { id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("AddNewConnection", ______typeParameters84);
                try
                {
                    return await ((Task<global::StudentEngage.Models.Dtos.Profile.ApiConnectionDTO>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> MakeGroupPostAsync(global::StudentEngage.Models.Dtos.Posts.ApiPostUpdateDTO post)
            {
                // The post DTO is the only argument. Unlike the comment methods, the result is a
                // plain string, not a DTO.
                var ______arguments = new object[] { post };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("MakeGroupPostAsync", ______typeParameters85);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> MakePostAsync(global::StudentEngage.Models.Dtos.Posts.ApiPostUpdateDTO post)
            {
                // Identical to MakeGroupPostAsync apart from the name and the type-parameter
                // array.
                var ______arguments = new object[] { post };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("MakePostAsync", ______typeParameters86);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> SendReportDescription(int id, string data)
            {
                // id first, then data as text. The string result is returned without
                // interpretation.
                var ______arguments = new object[] { id, data };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SendReportDescription", ______typeParameters87);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> ReportUser(int id, string data, string posttype, int postid)
            {
                // The four slots mix types in the order int, string, string, int. posttype and
                // postid sit next to each other, but their types differ, so the compiler catches a
                // swap of those two, though not a swap of data and posttype.
                var ______arguments = new object[] { id, data, posttype, postid };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ReportUser", ______typeParameters88);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> InviteUserToGroupTaskAsync(int id, string profileId)
            {
                // profileId is a string while id is an int, so the two cannot be swapped without a
                // compile error.
                var ______arguments = new object[] { id, profileId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("InviteUserToGroupTaskAsync", ______typeParameters89);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<List<global::StudentEngage.Models.Dtos.General.ApiSearchSummaryDTO>> QuickSearch(string query, string searchTypes)
            {
                // searchTypes is one string, not a collection. Any list of search kinds must
                // already be combined into that single value by the caller.
                var ______arguments = new object[] { query, searchTypes };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("QuickSearch", ______typeParameters90);
                try
                {
                    return await ((Task<List<global::StudentEngage.Models.Dtos.General.ApiSearchSummaryDTO>>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> RemoveGroupMember(int id, string data)
            {
                // RemoveGroupMember and RemoveGroupAdmin share the int-then-string layout and the
                // string result.
                var ______arguments = new object[] { id, data };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("RemoveGroupMember", ______typeParameters91);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

        
            public async Task<string> RemoveGroupAdmin(int id, string data)
            {
                // Same layout as RemoveGroupMember. The name RemoveGroupAdmin and its
                // type-parameter array decide which request is built.
                var ______arguments = new object[] { id, data };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("RemoveGroupAdmin", ______typeParameters92);
                try
                {
                    return await ((Task<System.String>) ______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    // As in every method here, the exception thrown again is the one raised while
                    // running or awaiting the request function.
                    throw ex;
                }
            }
        }

    }
}
#pragma warning restore
#nullable restore
