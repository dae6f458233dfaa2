#nullable disable warnings
#pragma warning disable CS0108
#pragma warning disable CS0472
#pragma warning disable CS1574
namespace Refit.Implementation
{
    /// <inheritdoc />
    [global::System.Reflection.Obfuscation(Exclude=true)]
    internal static partial class Generated
    {
        /// <inheritdoc cref="global::CaldaTia.Core.Network.ITorrarelApi" />
        [global::System.Reflection.Obfuscation(Exclude=true)]
        private partial class CaldaTiaCoreNetworkITorrarelApi : global::CaldaTia.Core.Network.ITorrarelApi
        {
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Pages.PageSummaryCollectionDTO>global::CaldaTia.Core.Network.ITorrarelApi.GetOwnedPages(int skip, int take, global::StudentEngage.Models.PageCategory category)
            {
                // Order must match the interface's parameter order, because the request function
                // reads arguments by position. A call GetOwnedPages(40, 20, category) yields { 40,
                // 20, category }, with both ints and the enum boxed into object slots. Nothing
                // checks range here, so zero or negative skip and take pass through unchanged.
                var arguments = new object[] { skip, take, category };
                // The builder is asked on every call. The name string must match the interface
                // member exactly, and the type-parameter field describes its parameter list so the
                // right signature is chosen. The null third argument means no generic type
                // arguments, since this method is not generic.
                var func = requestBuilder.BuildRestResultFuncForMethod("GetOwnedPages", ______typeParameters177, null);
                // The try starts after the function is built, so an exception from
                // BuildRestResultFuncForMethod on the line above skips this catch and goes
                // straight to the caller.
                try
                {
                    // The function returns object, so it is cast to the exact Task type the
                    // interface declares; a mismatch throws InvalidCastException inside the try.
                    // ConfigureAwait(false) lets the method finish without resuming on the
                    // caller's synchronization context.
                    return await ((global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Pages.PageSummaryCollectionDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    // Failures from invoking the function, from the cast or from the awaited task
                    // land here. The same exception object is thrown again with no logging or
                    // wrapping, so its type is unchanged for the caller.
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.MoveUserTask(global::StudentEngage.Models.Dtos.UserTasks.UserTaskMoveDTO data)
            {
                // The single DTO is stored as is; a null data is not rejected and becomes a null
                // slot at index 0.
                var arguments = new object[] { data };
                var func = requestBuilder.BuildRestResultFuncForMethod("MoveUserTask", ______typeParameters178, null);
                try
                {
                    // With Task<string> the awaited result is a string rather than a parsed DTO,
                    // so callers get text back, not an object.
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.UserTasks.UserTaskMemberDTO>>global::CaldaTia.Core.Network.ITorrarelApi.SuggestTaskMembers(int boardId, string searchTerm, int skip, int take)
            {
                // Four slots in declared order: boardId 7, searchTerm "an", skip 0, take 25 give {
                // 7, "an", 0, 25 }. Swapping skip and take would compile and run while sending
                // each value in the other's position.
                var arguments = new object[] { boardId, searchTerm, skip, take };
                var func = requestBuilder.BuildRestResultFuncForMethod("SuggestTaskMembers", ______typeParameters179, null);
                try
                {
                    // The cast must name List of UserTaskMemberDTO exactly; Task<T> is not
                    // covariant, so even a compatible collection type would fail the cast.
                    return await ((global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.UserTasks.UserTaskMemberDTO>>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.EditUserTask(global::StudentEngage.Models.Dtos.UserTasks.UserTaskDTO data)
            {
                var arguments = new object[] { data };
                // Null again means no generic arguments. Only the name string and the
                // type-parameter field tell this call apart from MoveUserTask and
                // MoveUserTaskList, which also take a single DTO.
                var func = requestBuilder.BuildRestResultFuncForMethod("EditUserTask", ______typeParameters180, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    // Callers that catch a specific exception type still see that type, because
                    // the caught object itself is rethrown.
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.MoveUserTaskList(global::StudentEngage.Models.Dtos.UserTasks.UserTaskListMoveDTO data)
            {
                // One-element array; the request function reads the list-move DTO at index 0.
                var arguments = new object[] { data };
                // Each method has its own numbered type-parameter field, and pairing this name
                // with another method's field would describe the wrong parameter list to the
                // builder.
                var func = requestBuilder.BuildRestResultFuncForMethod("MoveUserTaskList", ______typeParameters181, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.UserTasks.UserTaskSummaryDTO>global::CaldaTia.Core.Network.ITorrarelApi.PutUserTask(global::StudentEngage.Models.Dtos.UserTasks.UserTaskSummaryDTO data, int listId)
            {
                // The DTO sits at index 0 and the list id at index 1; for listId 12 the array is {
                // data, 12 }.
                var arguments = new object[] { data, listId };
                var func = requestBuilder.BuildRestResultFuncForMethod("PutUserTask", ______typeParameters182, null);
                try
                {
                    // Parameter and result share the UserTaskSummaryDTO type, and the cast must
                    // name it exactly for the await to yield it.
                    return await ((global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.UserTasks.UserTaskSummaryDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.UserTasks.UserTaskListDTO>global::CaldaTia.Core.Network.ITorrarelApi.PutUserTaskList(global::StudentEngage.Models.Dtos.UserTasks.UserTaskListDTO data, int boardId)
            {
                // Same shape as PutUserTask, but the int at index 1 is a board id; position is
                // what carries meaning, so the order must not change.
                var arguments = new object[] { data, boardId };
                var func = requestBuilder.BuildRestResultFuncForMethod("PutUserTaskList", ______typeParameters183, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.UserTasks.UserTaskListDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    // A faulted or cancelled task surfaces when awaited above and leaves through
                    // this rethrow.
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.UserTasks.UserTaskDTO>global::CaldaTia.Core.Network.ITorrarelApi.GetUserTask(int taskId)
            {
                // The task id is boxed alone, and zero or negative ids are not filtered here.
                var arguments = new object[] { taskId };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetUserTask", ______typeParameters184, null);
                try
                {
                    // Awaiting unwraps the Task so the caller receives the UserTaskDTO directly.
                    return await ((global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.UserTasks.UserTaskDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageDetailsDTO>global::CaldaTia.Core.Network.ITorrarelApi.GetInstantMessageDetails(int threadId, int messageId)
            {
                // Both parameters are ints, so a swapped order would still compile and run,
                // sending the message id where the thread id belongs. For thread 3 and message 41
                // the array must be { 3, 41 }.
                var arguments = new object[] { threadId, messageId };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetInstantMessageDetails", ______typeParameters185, null);
                try
                {
                    // The cast names InstantMessageDetailsDTO from the InstantMessaging namespace;
                    // the types under Messages used elsewhere in this class are different types.
                    return await ((global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageDetailsDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.MessageHasBeenRead(int messageThreadId)
            {
                // The array carries only the thread id and no message id, so nothing narrower than
                // the thread is passed.
                var arguments = new object[] { messageThreadId };
                var func = requestBuilder.BuildRestResultFuncForMethod("MessageHasBeenRead", ______typeParameters186, null);
                try
                {
                    // The string result is returned unchanged, with no check of its content here.
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.ChangeMessageThreadTitle(int messageThreadId, string newTitle)
            {
                // The new title goes in unchecked and untrimmed; an empty or null title reaches
                // the request function exactly as given.
                var arguments = new object[] { messageThreadId, newTitle };
                var func = requestBuilder.BuildRestResultFuncForMethod("ChangeMessageThreadTitle", ______typeParameters187, null);
                try
                {
                    // As with the other string-returning calls, the caller receives the awaited
                    // text directly.
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.InstantMessaging.NewThreadCreationDTO>global::CaldaTia.Core.Network.ITorrarelApi.CreateThread(global::StudentEngage.Models.Dtos.InstantMessaging.NewThreadCreationRequestDTO data)
            {
                // The request DTO is passed at index 0; the result type below is a different DTO,
                // NewThreadCreationDTO.
                var arguments = new object[] { data };
                var func = requestBuilder.BuildRestResultFuncForMethod("CreateThread", ______typeParameters188, null);
                try
                {
                    // The cast must match the interface's NewThreadCreationDTO, not the
                    // NewThreadCreationRequestDTO sent in.
                    return await ((global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.InstantMessaging.NewThreadCreationDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.InstantMessageRecipients.RecipientSuggestionDTO>global::CaldaTia.Core.Network.ITorrarelApi.SuggestRecipients(string searchTerm, int skip, int take)
            {
                // Unlike SuggestTaskMembers, the search term comes first and there is no board id:
                // "jo", 0, 10 gives { "jo", 0, 10 }.
                var arguments = new object[] { searchTerm, skip, take };
                var func = requestBuilder.BuildRestResultFuncForMethod("SuggestRecipients", ______typeParameters189, null);
                try
                {
                    // The result is one RecipientSuggestionDTO object rather than a list, so the
                    // cast names that single type.
                    return await ((global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.InstantMessageRecipients.RecipientSuggestionDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageDTO>global::CaldaTia.Core.Network.ITorrarelApi.SendImageMessage(int messageThreadId, string data)
            {
                // The image goes in as a string in the data slot at index 1; no encoding or size
                // check happens here.
                var arguments = new object[] { messageThreadId, data };
                var func = requestBuilder.BuildRestResultFuncForMethod("SendImageMessage", ______typeParameters190, null);
                try
                {
                    // The awaited result is an InstantMessageDTO, not a string, unlike the other
                    // upload-style calls such as UploadGroupPhoto.
                    return await ((global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageThreadSummaryDTO>global::CaldaTia.Core.Network.ITorrarelApi.GetMessageThread(int messageThreadId, int numberOfMessages)
            {
                // numberOfMessages is sent unchecked at index 1, so a value of zero or below is
                // not corrected here.
                var arguments = new object[] { messageThreadId, numberOfMessages };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetMessageThread", ______typeParameters191, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageThreadSummaryDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.UserProfileSummaryDTO>>global::CaldaTia.Core.Network.ITorrarelApi.GetParticipants(int messageThreadId, int skip, int take)
            {
                // The thread id is followed by skip and take: thread 8, skip 20, take 10 gives {
                // 8, 20, 10 }.
                var arguments = new object[] { messageThreadId, skip, take };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetParticipants", ______typeParameters192, null);
                try
                {
                    // GetViewableUsersAttendingEvent returns the same List of
                    // UserProfileSummaryDTO, and both casts must name that type exactly.
                    return await ((global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.UserProfileSummaryDTO>>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.UnregisterForNotifications(string deviceToken, string deviceType)
            {
                // Two strings sit side by side, so swapping them would compile and send the token
                // in the type's position.
                var arguments = new object[] { deviceToken, deviceType };
                var func = requestBuilder.BuildRestResultFuncForMethod("UnregisterForNotifications", ______typeParameters193, null);
                try
                {
                    // The string result is passed back as awaited, and failures leave through the
                    // catch below.
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.UserProfileSummaryDTO>>global::CaldaTia.Core.Network.ITorrarelApi.GetViewableUsersAttendingEvent(int eventId, int skip, int take, string startsWith)
            {
                // The event id is followed by paging and a prefix: event 5, skip 0, take 50, "A"
                // gives { 5, 0, 50, "A" }.
                var arguments = new object[] { eventId, skip, take, startsWith };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetViewableUsersAttendingEvent", ______typeParameters194, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.UserProfileSummaryDTO>>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    // Rethrows the same object, so callers handling this call's failures see the
                    // exception the request produced.
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>global::CaldaTia.Core.Network.ITorrarelApi.GetBlockedProfiles(int pageNumber, int pageSize, string startsWith)
            {
                // This call pages by pageNumber and pageSize rather than skip and take, and passes
                // both on without converting or checking them.
                var arguments = new object[] { pageNumber, pageSize, startsWith };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetBlockedProfiles", ______typeParameters195, null);
                try
                {
                    // The cast names List of ApiProfileSummaryDTO, a different element type from
                    // the UserProfileSummaryDTO lists above.
                    return await ((global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.RemoveGroupPost(int id)
            {
                // The array is { id } and nothing else. BlockProfile builds an identical array, so
                // only the name string and type-parameter field route the two calls to different
                // interface methods.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod("RemoveGroupPost", ______typeParameters196, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.BlockProfile(int id)
            {
                // The id is boxed alone, as in RemoveGroupPost, and nothing checks whether it is
                // positive.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod("BlockProfile", ______typeParameters197, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>global::CaldaTia.Core.Network.ITorrarelApi.SearchGroupAdmins(int pageNumber, int pageSize, string filter, int groupId)
            {
                // The group id comes last, after paging and the filter: page 1, size 20, filter
                // "k", group 9 gives { 1, 20, "k", 9 }.
                var arguments = new object[] { pageNumber, pageSize, filter, groupId };
                var func = requestBuilder.BuildRestResultFuncForMethod("SearchGroupAdmins", ______typeParameters198, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>global::CaldaTia.Core.Network.ITorrarelApi.SearchGroupMembers(int pageNumber, int pageSize, string filter, int groupId)
            {
                // Same layout as SearchGroupAdmins; the two differ only in name string and
                // type-parameter field.
                var arguments = new object[] { pageNumber, pageSize, filter, groupId };
                var func = requestBuilder.BuildRestResultFuncForMethod("SearchGroupMembers", ______typeParameters199, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Groups.ApiGroupDTO>global::CaldaTia.Core.Network.ITorrarelApi.CreateNewGroup(global::StudentEngage.Models.Dtos.Groups.ApiCreateGroupDTO createGroup)
            {
                // The create DTO is placed at index 0 without validation.
                var arguments = new object[] { createGroup };
                var func = requestBuilder.BuildRestResultFuncForMethod("CreateNewGroup", ______typeParameters200, null);
                try
                {
                    // The result is an ApiGroupDTO, a different type from the ApiCreateGroupDTO
                    // sent, and the cast names it exactly.
                    return await ((global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Groups.ApiGroupDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.DeleteGroup(int id)
            {
                // A bare id, like RemoveGroupPost and BlockProfile; no confirmation or check
                // happens before the request.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod("DeleteGroup", ______typeParameters201, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.UpdateGroupDisplayName(int id, string newDisplayName)
            {
                // The id at index 0 and the new name at index 1; the two update calls after this
                // one use the same (int, string) layout.
                var arguments = new object[] { id, newDisplayName };
                var func = requestBuilder.BuildRestResultFuncForMethod("UpdateGroupDisplayName", ______typeParameters202, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.UpdateGroupWebsite(int id, string newWebsite)
            {
                // Same layout as UpdateGroupDisplayName, so the name string is the only thing that
                // sends the value to the website update.
                var arguments = new object[] { id, newWebsite };
                var func = requestBuilder.BuildRestResultFuncForMethod("UpdateGroupWebsite", ______typeParameters203, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.UpdateGroupWebsiteName(int id, string newWebsiteName)
            {
                // Also (int, string), and the name string must match this member exactly or a
                // different method's request would be built.
                var arguments = new object[] { id, newWebsiteName };
                var func = requestBuilder.BuildRestResultFuncForMethod("UpdateGroupWebsiteName", ______typeParameters204, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.UpdateGroupIsReadOnly(int id, bool isReadOnly)
            {
                // The bool is boxed into index 1 next to the id, just as the ints are.
                var arguments = new object[] { id, isReadOnly };
                var func = requestBuilder.BuildRestResultFuncForMethod("UpdateGroupIsReadOnly", ______typeParameters205, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.UploadGroupPhoto(int id, string data)
            {
                // The photo travels as a string at index 1, with no conversion done here.
                var arguments = new object[] { id, data };
                var func = requestBuilder.BuildRestResultFuncForMethod("UploadGroupPhoto", ______typeParameters206, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>global::CaldaTia.Core.Network.ITorrarelApi.GetProfileSummary(int id, int pageNumber, int pageSize, string startsWith)
            {
                // Four slots: id, page number, page size, prefix; for id 2, page 1, size 30, "B"
                // the array is { 2, 1, 30, "B" }.
                var arguments = new object[] { id, pageNumber, pageSize, startsWith };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetProfileSummary", ______typeParameters207, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>global::CaldaTia.Core.Network.ITorrarelApi.SearchAllUsers(int id, int pageNumber, int pageSize, string startsWith)
            {
                // Same layout and result type as GetProfileSummary; only the name and
                // type-parameter field differ.
                var arguments = new object[] { id, pageNumber, pageSize, startsWith };
                var func = requestBuilder.BuildRestResultFuncForMethod("SearchAllUsers", ______typeParameters208, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.ApiProfileSummaryDTO>>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Pages.Posts.UserPagePostCommentDTO>global::CaldaTia.Core.Network.ITorrarelApi.PostComment(global::StudentEngage.Models.Dtos.Pages.Posts.NewUserPagePostCommentDTO data, int id)
            {
                // The DTO comes first and the int id second, the reverse of methods such as
                // SendReportDescription, which put the id first.
                var arguments = new object[] { data, id };
                var func = requestBuilder.BuildRestResultFuncForMethod("PostComment", ______typeParameters209, null);
                try
                {
                    // The cast names UserPagePostCommentDTO under Pages.Posts, a different type
                    // from the ApiCommentDTO returned by the comment calls below.
                    return await ((global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Pages.Posts.UserPagePostCommentDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO>global::CaldaTia.Core.Network.ITorrarelApi.MakeGroupCommentAsync(global::StudentEngage.Models.Dtos.Posts.ApiCommentUpdateDTO data)
            {
                // Single comment DTO at index 0; MakeCommentAsync below builds the same array.
                var arguments = new object[] { data };
                var func = requestBuilder.BuildRestResultFuncForMethod("MakeGroupCommentAsync", ______typeParameters210, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO>global::CaldaTia.Core.Network.ITorrarelApi.MakeCommentAsync(global::StudentEngage.Models.Dtos.Posts.ApiCommentUpdateDTO data)
            {
                var arguments = new object[] { data };
                // Only this name string and field separate the call from MakeGroupCommentAsync,
                // since the argument and result types are the same.
                var func = requestBuilder.BuildRestResultFuncForMethod("MakeCommentAsync", ______typeParameters211, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::ApiPostDTO>global::CaldaTia.Core.Network.ITorrarelApi.GetGroupPost(int id)
            {
                // The post id is boxed alone into index 0.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetGroupPost", ______typeParameters212, null);
                try
                {
                    // ApiPostDTO is named at the global namespace rather than under
                    // StudentEngage.Models.Dtos, and the cast must keep that exact type.
                    return await ((global::System.Threading.Tasks.Task<global::ApiPostDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::ApiPostDTO>global::CaldaTia.Core.Network.ITorrarelApi.GetProfilePostTaskAsync(int profilePostId)
            {
                // Same argument shape and result type as GetGroupPost, with the profile post id at
                // index 0.
                var arguments = new object[] { profilePostId };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetProfilePostTaskAsync", ______typeParameters213, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::ApiPostDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO>>global::CaldaTia.Core.Network.ITorrarelApi.GetProfileComments(int postId, int pageNumber, int pageSize)
            {
                // The post id is followed by page number and size: post 11, page 2, size 15 gives
                // { 11, 2, 15 }.
                var arguments = new object[] { postId, pageNumber, pageSize };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetProfileComments", ______typeParameters214, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO>>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO>>global::CaldaTia.Core.Network.ITorrarelApi.GetGroupComments(int postId, int pageNumber, int pageSize)
            {
                // Same layout as GetProfileComments; the name string decides which interface
                // method the arguments are applied to.
                var arguments = new object[] { postId, pageNumber, pageSize };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetGroupComments", ______typeParameters215, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Posts.ApiCommentDTO>>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Messages.ApiMessageThreadDTO>>global::CaldaTia.Core.Network.ITorrarelApi.GetMessageThreads(int pageNumber, int pageSize)
            {
                // Only paging values, page first and size second, with no prefix or id.
                var arguments = new object[] { pageNumber, pageSize };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetMessageThreads", ______typeParameters216, null);
                try
                {
                    // The cast names List of ApiMessageThreadDTO under Messages, not a type from
                    // the InstantMessaging namespace.
                    return await ((global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Messages.ApiMessageThreadDTO>>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Profile.ApiConnectionDTO>global::CaldaTia.Core.Network.ITorrarelApi.AddNewConnection(int id)
            {
                // The id is boxed alone, while the result below is an ApiConnectionDTO object, not
                // a string.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod("AddNewConnection", ______typeParameters217, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Profile.ApiConnectionDTO>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.MakeGroupPostAsync(global::StudentEngage.Models.Dtos.Posts.ApiPostUpdateDTO post)
            {
                // The post DTO goes in at index 0; MakePostAsync below builds the same array.
                var arguments = new object[] { post };
                var func = requestBuilder.BuildRestResultFuncForMethod("MakeGroupPostAsync", ______typeParameters218, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.MakePostAsync(global::StudentEngage.Models.Dtos.Posts.ApiPostUpdateDTO post)
            {
                // Same argument and result types as MakeGroupPostAsync, so the name string is what
                // separates them.
                var arguments = new object[] { post };
                var func = requestBuilder.BuildRestResultFuncForMethod("MakePostAsync", ______typeParameters219, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.SendReportDescription(int id, string data)
            {
                // The id first and the text second; an empty or null description is not rejected
                // here.
                var arguments = new object[] { id, data };
                var func = requestBuilder.BuildRestResultFuncForMethod("SendReportDescription", ______typeParameters220, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<string>global::CaldaTia.Core.Network.ITorrarelApi.ReportUser(int id, string data, string posttype, int postid)
            {
                // Ints and strings alternate: id, text, post type, post id. For user 14 and post
                // 302 the ints sit at indexes 0 and 3, with the two strings between them.
                var arguments = new object[] { id, data, posttype, postid };
                var func = requestBuilder.BuildRestResultFuncForMethod("ReportUser", ______typeParameters221, null);
                try
                {
                    return await ((global::System.Threading.Tasks.Task<string>)func(Client, arguments)).ConfigureAwait(false);
                }
                catch(global::System.Exception ex)
                {
                    // As in every method here, only failures raised inside the try reach this
                    // rethrow; building the function happens before it.
                    throw ex;
                }
            }
        }
    }
}
#pragma warning restore 1591
