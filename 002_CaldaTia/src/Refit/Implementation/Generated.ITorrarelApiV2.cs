/*
 * Implements the ITorrarelApiV2 interface by handing every call to Refit. Each method packs its
 * parameters into an object array in declaration order. It then asks the shared IRequestBuilder
 * for the request delegate of the interface method with the same name and parameter types, and
 * calls that delegate with the HttpClient held in Client. The delegate's object result is cast to
 * the IObservable type the method declares, so the name string, the type array, the argument order
 * and the cast must all agree with the interface declaration. The constructor is the only place
 * that sets the client and the builder, and every method reads both. Twelve operations also have
 * explicit interface twins, and the static type of the caller's reference decides which copy runs.
 */
#nullable enable
namespace Refit.Implementation
{
    /// <summary>
    /// Provides implementation for the <code>CaldaTia.Core.Network.ITorrarelApiV2</code> refit interface.
    /// </summary>
    internal static partial class Generated
    {

    }
    internal static partial class Generated
    {
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::CaldaTia.CoreRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        partial class CaldaTiaCoreNetworkITorrarelApiV2 : global::CaldaTia.Core.Network.ITorrarelApiV2
        {
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// This class implements ITorrarelApiV2 twice for some members. Calls through an
            /// ITorrarelApiV2 reference reach the explicit implementations further down. Calls on
            /// the class type reach the public methods. Both copies must be edited together, or the
            /// two call paths will send different requests.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;
            
            /// <summary>
            /// Receives the client that every request in this class goes through and the builder
            /// that turns an interface method name plus parameter types into a request delegate.
            /// Neither argument is checked here, so a null builder shows up only when some method
            /// first calls BuildRestResultFuncForMethod on it.
            /// </summary>
            public CaldaTiaCoreNetworkITorrarelApiV2(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                // Client is get-only, so this is the one place it is assigned, and the same
                // instance is handed to every delegate below.
                Client = client;
                // Kept readonly, and consulted again on every call: no method caches the delegate
                // it gets back.
                this.requestBuilder = requestBuilder;
            }
            
            
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.Connections.ConnectionsDTO> GetConnections(int status, int pageNumber, int profileId, int numberOfRows, string nameFilter)
            {
                // Refit binds these values to the interface parameters by position. Status and
                // profileId are both int, so swapping them here would still compile but would send
                // each value in the other's slot. For status 1, page 2, profile 9, 20 rows and
                // filter "an", the array is {1, 2, 9, 20, "an"}.
                var ______arguments = new object[] { status, pageNumber, profileId, numberOfRows, nameFilter };
                // The name and the ordered type array together pick out one interface method,
                // whose declaration describes the request. If either one is changed without the
                // other, the builder is asked for a method that does not exist.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetConnections", new global::System.Type[] { typeof(int), typeof(int), typeof(int), typeof(int), typeof(string) });

                // Only the delegate call and the cast sit inside the try. A failed method lookup
                // on the line above is thrown before this block is entered.
                try
                {
                    // The delegate is typed to return object. This cast succeeds only if the
                    // interface declares exactly IObservable<ConnectionsDTO> for GetConnections;
                    // any other element type fails here at run time, not at compile time.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Connections.ConnectionsDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    // Whatever the delegate or the cast raised leaves the method here, and no
                    // failure is turned into a value.
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.Home.ExploreDTO> GetExplore()
            {
                // With no parameters, the argument array is empty. Its length still has to match
                // the empty type array on the next line.
                var ______arguments = new object[] {  };
                // An empty type array selects the parameterless interface method named GetExplore.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetExplore", new global::System.Type[] {  });

                try
                {
                    // The result is cast to an observable of ExploreDTO, the type the interface
                    // declares for this call.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Home.ExploreDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.General.TermsAndConditionsDTO> GetLatestTermsAndConditions()
            {
                // Another parameterless call, so the argument array and type array are both empty.
                var ______arguments = new object[] {  };
                // The name string must be spelled exactly as the interface member. The lookup goes
                // by this string, not by the C# method it sits in.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetLatestTermsAndConditions", new global::System.Type[] {  });

                try
                {
                    // This cast is the only place the element type TermsAndConditionsDTO is
                    // checked against what the delegate produced.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.General.TermsAndConditionsDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.Feed.FeedDTO> GetPublicFeed(string appName, int pageNumber, int numberOfRows)
            {
                // appName is a reference type and goes into slot 0 as is. The file enables
                // nullable annotations, so appName is declared non-null, but nothing here stops a
                // null at run time; the array would then just hold null.
                var ______arguments = new object[] { appName, pageNumber, numberOfRows };
                // string comes first in the type array because appName is the first parameter. The
                // two ints after it follow pageNumber and numberOfRows.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPublicFeed", new global::System.Type[] { typeof(string), typeof(int), typeof(int) });

                try
                {
                    // GetPublicFeed and GetUnifiedFeed both yield FeedDTO. Only the name and type
                    // array passed to the builder keep the two requests apart.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Feed.FeedDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.Feed.FeedDTO> GetUnifiedFeed(global::System.DateTime pageStartDate, int pageNumber, int numberOfRows)
            {
                // pageStartDate is a DateTime struct and is boxed into slot 0. How it is written
                // into the request follows from the interface method's declaration and Refit's
                // settings, not from this code.
                var ______arguments = new object[] { pageStartDate, pageNumber, numberOfRows };
                // typeof(DateTime) is what distinguishes this signature from GetPublicFeed's
                // string-first one, even though both end in two ints.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetUnifiedFeed", new global::System.Type[] { typeof(global::System.DateTime), typeof(int), typeof(int) });

                try
                {
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Feed.FeedDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.Pages.PageInfoDTO> GetPageDetails(int pageId, int pageNumber, int numberOfRows)
            {
                // All three parameters are int, so only their order tells them apart. For page 7,
                // page number 2 and 20 rows, the array is {7, 2, 20}.
                var ______arguments = new object[] { pageId, pageNumber, numberOfRows };
                // Three int entries match the three parameters. A fourth or a missing one would no
                // longer match the interface method.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPageDetails", new global::System.Type[] { typeof(int), typeof(int), typeof(int) });

                try
                {
                    // PageInfoDTO is the declared element type. A mismatch would surface as an
                    // invalid cast caught and rethrown just below.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Pages.PageInfoDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.Feed.PostCommentDTO> PostFeedComment(int postId, global::StudentEngage.Models.Dtos.Posts.PostToFeedRequestDTO request)
            {
                // The request DTO reference sits in slot 1 next to the boxed postId. Whether it
                // becomes the body or something else is set by the interface declaration.
                var ______arguments = new object[] { postId, request };
                // The DTO's exact static type is listed, not a base type, so the lookup matches
                // the interface parameter exactly.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("PostFeedComment", new global::System.Type[] { typeof(int), typeof(global::StudentEngage.Models.Dtos.Posts.PostToFeedRequestDTO) });

                try
                {
                    // The caller gets an observable of the created comment's DTO, cast from the
                    // delegate's object result.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Feed.PostCommentDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.Home.HomeDTO> GetHome()
            {
                // Parameterless, like GetExplore, with both arrays empty.
                var ______arguments = new object[] {  };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetHome", new global::System.Type[] {  });

                try
                {
                    // The cast targets HomeDTO. Changing the interface's return type without
                    // changing this line would fail at run time.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Home.HomeDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.ToDoItems.ApiToDoItemDTO> GetThingToDo(int id)
            {
                // A single id, for example 42, becomes the one-element array {42}.
                var ______arguments = new object[] { id };
                // One int in the type array selects the single-parameter GetThingToDo.
                // GetThingsToDo, which takes two ints, is a different name anyway.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetThingToDo", new global::System.Type[] { typeof(int) });

                try
                {
                    // The element type here is the full item DTO, while the list call below uses
                    // the preview DTO.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.ToDoItems.ApiToDoItemDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.ToDoItems.ApiToDoItemPreviewDTO>> GetThingsToDo(int pageNumber, int pageSize)
            {
                // pageNumber and pageSize are both int, so their order must match the interface.
                // For page 1 of size 25, the array is {1, 25}.
                var ______arguments = new object[] { pageNumber, pageSize };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetThingsToDo", new global::System.Type[] { typeof(int), typeof(int) });

                try
                {
                    // The declared result is a concrete List of previews, so the cast must name
                    // List, not IEnumerable.
                    return (global::System.IObservable<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.ToDoItems.ApiToDoItemPreviewDTO>>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Benefits.ApiBenefitPreviewDTO>> GetBenefits(int pageNumber, int pageSize)
            {
                // Same two-int paging shape as GetThingsToDo. Only the name string sends it to a
                // different interface method.
                var ______arguments = new object[] { pageNumber, pageSize };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetBenefits", new global::System.Type[] { typeof(int), typeof(int) });

                try
                {
                    // The cast names List of ApiBenefitPreviewDTO. The single-benefit call below
                    // returns the full ApiBenefitDTO instead.
                    return (global::System.IObservable<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Benefits.ApiBenefitPreviewDTO>>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.Benefits.ApiBenefitDTO> GetBenefit(int benefitId)
            {
                // benefitId alone fills the array, for example {5} for benefit 5.
                var ______arguments = new object[] { benefitId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetBenefit", new global::System.Type[] { typeof(int) });

                try
                {
                    // Cast to the single-item benefit DTO declared for GetBenefit.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Benefits.ApiBenefitDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Events.ApiEventPreviewDTO>> GetEvents(int pageNumber, int pageSize)
            {
                // Paging arguments in the order pageNumber, pageSize, as in the other preview
                // lists.
                var ______arguments = new object[] { pageNumber, pageSize };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetEvents", new global::System.Type[] { typeof(int), typeof(int) });

                try
                {
                    // The result is a List of event previews, matching the interface declaration
                    // exactly.
                    return (global::System.IObservable<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Events.ApiEventPreviewDTO>>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::CaldaTia.Core.Network.Ignore> JoinEvent(int id)
            {
                // The event id is the only argument. JoinEvent and LeaveEvent share this shape, so
                // the name string is all that separates them.
                var ______arguments = new object[] { id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("JoinEvent", new global::System.Type[] { typeof(int) });

                try
                {
                    // The element type is Ignore, as the interface declares. The cast must name it
                    // exactly, even though callers may not use the value.
                    return (global::System.IObservable<global::CaldaTia.Core.Network.Ignore>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::CaldaTia.Core.Network.Ignore> LeaveEvent(int id)
            {
                // Identical in shape to JoinEvent. Copying one into the other without changing the
                // name string would send the wrong request.
                var ______arguments = new object[] { id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("LeaveEvent", new global::System.Type[] { typeof(int) });

                try
                {
                    // Same Ignore element type as JoinEvent.
                    return (global::System.IObservable<global::CaldaTia.Core.Network.Ignore>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.Events.ApiEventDTO> GetEvent(int id)
            {
                // A single event id. The full event DTO comes back, unlike the preview list from
                // GetEvents.
                var ______arguments = new object[] { id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetEvent", new global::System.Type[] { typeof(int) });

                try
                {
                    // Cast to ApiEventDTO. JoinEvent and LeaveEvent return Ignore instead.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Events.ApiEventDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::System.Collections.Generic.IEnumerable<global::StudentEngage.Models.Dtos.UserTasks.UserTaskMemberDTO>> SuggestTaskMembers(int boardId, string searchTerm, int skip, int take)
            {
                // Four values in declaration order. For board 3, search "ab", skip 0 and take 10,
                // the array is {3, "ab", 0, 10}. skip and take are both int, so a swap would not
                // be caught at compile time.
                var ______arguments = new object[] { boardId, searchTerm, skip, take };
                // The string sits second in the type array, matching searchTerm's position between
                // boardId and skip.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SuggestTaskMembers", new global::System.Type[] { typeof(int), typeof(string), typeof(int), typeof(int) });

                try
                {
                    // This result is declared as IEnumerable rather than List, so the cast must
                    // name IEnumerable of UserTaskMemberDTO.
                    return (global::System.IObservable<global::System.Collections.Generic.IEnumerable<global::StudentEngage.Models.Dtos.UserTasks.UserTaskMemberDTO>>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::System.Collections.Generic.IEnumerable<global::StudentEngage.Models.Dtos.Likes.ApiLikeDTO>> GetViewableLikes(int id, global::StudentEngage.Models.LikesPostType type, int pageNumber, int pageSize)
            {
                // type is an enum value and is boxed into slot 1 like the ints around it.
                var ______arguments = new object[] { id, type, pageNumber, pageSize };
                // The enum type LikesPostType is listed itself, not int, so the lookup matches the
                // interface parameter exactly.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetViewableLikes", new global::System.Type[] { typeof(int), typeof(global::StudentEngage.Models.LikesPostType), typeof(int), typeof(int) });

                try
                {
                    // The cast names IEnumerable of ApiLikeDTO, as the interface declares.
                    return (global::System.IObservable<global::System.Collections.Generic.IEnumerable<global::StudentEngage.Models.Dtos.Likes.ApiLikeDTO>>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.General.NotificationsDTO> GetNotifications(int pageNumber, int numberOfRows, bool markRead)
            {
                // markRead is a bool and is boxed into the last slot. For page 1, 20 rows and
                // true, the array is {1, 20, true}.
                var ______arguments = new object[] { pageNumber, numberOfRows, markRead };
                // The final typeof(bool) is what the interface's third parameter has to be for the
                // lookup to succeed.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetNotifications", new global::System.Type[] { typeof(int), typeof(int), typeof(bool) });

                try
                {
                    // NotificationsDTO is the declared element type for this paged call.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.General.NotificationsDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<string> DeleteNotification(string notificationId)
            {
                // Here the notification id is a string. MarkNotificationAsRead below takes an int
                // id, and each type array follows its own parameter.
                var ______arguments = new object[] { notificationId };
                // typeof(string) must match this method's parameter, not the int used by
                // MarkNotificationAsRead.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("DeleteNotification", new global::System.Type[] { typeof(string) });

                try
                {
                    // The result is an observable of string, as declared for this call.
                    return (global::System.IObservable<string>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<string> DeleteAllNotifications()
            {
                // No parameters, so both arrays are empty. Only the name separates this from the
                // single-id delete.
                var ______arguments = new object[] {  };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("DeleteAllNotifications", new global::System.Type[] {  });

                try
                {
                    // Same string element type as DeleteNotification.
                    return (global::System.IObservable<string>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<string> MarkNotificationAsRead(int notificationId)
            {
                // The int id is boxed into a one-element array, for example {12}.
                var ______arguments = new object[] { notificationId };
                // typeof(int) here versus typeof(string) in DeleteNotification reflects the two
                // differing interface parameter types.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("MarkNotificationAsRead", new global::System.Type[] { typeof(int) });

                try
                {
                    // String element type, matching the two delete calls.
                    return (global::System.IObservable<string>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            
            /// <inheritdoc />
            public global::System.IObservable<int> GetLatestFeedPost()
            {
                // Parameterless call with empty arrays.
                var ______arguments = new object[] {  };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetLatestFeedPost", new global::System.Type[] {  });

                try
                {
                    // The element type is the value type int, so the cast is to IObservable<int>.
                    // IObservable<long> would fail, for example.
                    return (global::System.IObservable<int>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.Groups.ApiGroupDTO> GetGroup(int id, int pageNumber, int numberOfRows)
            {
                // Group id, then paging values, all int: group 4, page 1, 20 rows gives {4, 1,
                // 20}.
                var ______arguments = new object[] { id, pageNumber, numberOfRows };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetGroup", new global::System.Type[] { typeof(int), typeof(int), typeof(int) });

                try
                {
                    // Cast to ApiGroupDTO as declared.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Groups.ApiGroupDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dto.Groups.MuteSettingsDTO> GetMuteSettings(global::System.Nullable<int> groupId)
            {
                // Boxing a Nullable<int> gives null when it has no value and a plain boxed int
                // when it has one. GetMuteSettings(null) stores null in slot 0, and
                // GetMuteSettings(5) stores a boxed 5.
                var ______arguments = new object[] { groupId };
                // The type array names Nullable<int>, not int, because it must match the declared
                // parameter type whatever the boxed value looks like.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetMuteSettings", new global::System.Type[] { typeof(global::System.Nullable<int>) });

                try
                {
                    // This DTO lives in a namespace spelled Dto, not Dtos, and the cast has to use
                    // it exactly.
                    return (global::System.IObservable<global::StudentEngage.Models.Dto.Groups.MuteSettingsDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.UserProfileSummaryDTO>> GetViewableGroupMembers(int groupId, int skip, int take)
            {
                // groupId, then skip and take, all int. For group 4, skip 20 and take 10, the
                // array is {4, 20, 10}.
                var ______arguments = new object[] { groupId, skip, take };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetViewableGroupMembers", new global::System.Type[] { typeof(int), typeof(int), typeof(int) });

                try
                {
                    // The result is a List of profile summaries, matching the interface.
                    return (global::System.IObservable<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.UserProfileSummaryDTO>>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::CaldaTia.Core.Network.Ignore> SaveGroupDescription(int groupId, string description)
            {
                // The int id and the description string go in declaration order.
                var ______arguments = new object[] { groupId, description };
                // int then string, matching groupId then description.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SaveGroupDescription", new global::System.Type[] { typeof(int), typeof(string) });

                try
                {
                    return (global::System.IObservable<global::CaldaTia.Core.Network.Ignore>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.Institutions.InstitutionDTO> GetOwnInstitution()
            {
                // Parameterless, with both arrays empty.
                var ______arguments = new object[] {  };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetOwnInstitution", new global::System.Type[] {  });

                try
                {
                    // Cast to InstitutionDTO as declared.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Institutions.InstitutionDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.Profile.ProfileDTO> GetProfile(int profileId, int pageNumber, int numberOfRows)
            {
                // Profile id and paging ints, ordered as declared. For profile 9, page 1, 10 rows
                // the array is {9, 1, 10}.
                var ______arguments = new object[] { profileId, pageNumber, numberOfRows };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetProfile", new global::System.Type[] { typeof(int), typeof(int), typeof(int) });

                try
                {
                    // The element type is ProfileDTO, which is distinct from the summary DTO used
                    // by the member lists.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Profile.ProfileDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::CaldaTia.Core.Network.Ignore> SetLanguagePref(string languageCode)
            {
                // The language code string is the only argument.
                var ______arguments = new object[] { languageCode };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SetLanguagePref", new global::System.Type[] { typeof(string) });

                try
                {
                    // Ignore is the element type, as for the other profile setters except SetBio.
                    return (global::System.IObservable<global::CaldaTia.Core.Network.Ignore>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::CaldaTia.Core.Network.Ignore> SetProfileImage(string image)
            {
                // The image is passed as a single string argument. How it is encoded into the
                // request follows the interface declaration.
                var ______arguments = new object[] { image };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SetProfileImage", new global::System.Type[] { typeof(string) });

                try
                {
                    return (global::System.IObservable<global::CaldaTia.Core.Network.Ignore>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::CaldaTia.Core.Network.Ignore> SetProfileDisplayName(string name)
            {
                // A single string name argument.
                var ______arguments = new object[] { name };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SetProfileDisplayName", new global::System.Type[] { typeof(string) });

                try
                {
                    // Ignore element type, matching its sibling setters.
                    return (global::System.IObservable<global::CaldaTia.Core.Network.Ignore>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.General.ApiResponseDTO> SetBio(string bio)
            {
                // The bio string is the only argument.
                var ______arguments = new object[] { bio };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SetBio", new global::System.Type[] { typeof(string) });

                try
                {
                    // Unlike the neighbouring setters, this one declares ApiResponseDTO as its
                    // element type, so the cast differs.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.General.ApiResponseDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.Profile.HobbiesAndInterestsDTO> GetHobbiesAndInterests(int profileId)
            {
                // A single profile id.
                var ______arguments = new object[] { profileId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetHobbiesAndInterests", new global::System.Type[] { typeof(int) });

                try
                {
                    // Cast to HobbiesAndInterestsDTO as declared.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Profile.HobbiesAndInterestsDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::CaldaTia.Core.Network.Ignore> SetHobbiesAndInterests(global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.HobbyDTO> hobbiesAndInterests)
            {
                // The whole list goes into the array as one element, so the array length is 1
                // regardless of how many hobbies it holds.
                var ______arguments = new object[] { hobbiesAndInterests };
                // The closed generic List<HobbyDTO> is listed, matching the parameter type
                // exactly.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SetHobbiesAndInterests", new global::System.Type[] { typeof(global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Profile.HobbyDTO>) });

                try
                {
                    return (global::System.IObservable<global::CaldaTia.Core.Network.Ignore>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::CaldaTia.Core.Network.Ignore> SetProfilePrivacy(bool privateProfile)
            {
                // privateProfile is a bool boxed into a one-element array, for example {true}.
                var ______arguments = new object[] { privateProfile };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SetProfilePrivacy", new global::System.Type[] { typeof(bool) });

                try
                {
                    // Ignore element type, like the other setters.
                    return (global::System.IObservable<global::CaldaTia.Core.Network.Ignore>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.Pages.PageSettingsDTO> GetPageSettings(int id)
            {
                // A single page id.
                var ______arguments = new object[] { id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPageSettings", new global::System.Type[] { typeof(int) });

                try
                {
                    // Cast to PageSettingsDTO as declared.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Pages.PageSettingsDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::StudentEngage.Models.Dtos.Pages.PageTimelines.PageTimelineDTO> GetPageTimeline(int id, int take)
            {
                // Page id and take count. For page 7 and take 15 the array is {7, 15}.
                var ______arguments = new object[] { id, take };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPageTimeline", new global::System.Type[] { typeof(int), typeof(int) });

                try
                {
                    // The DTO type lives in the nested PageTimelines namespace, and the cast names
                    // it exactly.
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Pages.PageTimelines.PageTimelineDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            
            /// <inheritdoc />
            public global::System.IObservable<global::CaldaTia.Core.Common.ProgressivelyLoaded<global::StudentEngage.Models.Dtos.Profile.UserProfileSummaryDTO>> GetPagePostLikes(int pagePostId, int skip, int take)
            {
                // Post id, then skip and take, all int. For post 3, skip 0 and take 20 the array
                // is {3, 0, 20}.
                var ______arguments = new object[] { pagePostId, skip, take };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPagePostLikes", new global::System.Type[] { typeof(int), typeof(int), typeof(int) });

                try
                {
                    // The element type is ProgressivelyLoaded over profile summaries, and the
                    // generic argument must match the interface exactly for the cast to pass.
                    return (global::System.IObservable<global::CaldaTia.Core.Common.ProgressivelyLoaded<global::StudentEngage.Models.Dtos.Profile.UserProfileSummaryDTO>>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
            
            /// <inheritdoc />
            global::System.IObservable<global::StudentEngage.Models.Dtos.Connections.ConnectionsDTO> global::CaldaTia.Core.Network.ITorrarelApiV2.GetConnections(int status, int pageNumber, int profileId, int numberOfRows, string nameFilter)
            {
                // This method is reached only through an ITorrarelApiV2 reference. Its body
                // matches the public GetConnections, including the argument order, name string,
                // type array and cast. Interface members with no explicit implementation in this
                // class are served by the matching public method.
                var ______arguments = new object[] { status, pageNumber, profileId, numberOfRows, nameFilter };
                // The name and type array equal the public twin's, so both copies resolve the same
                // interface method.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetConnections", new global::System.Type[] { typeof(int), typeof(int), typeof(int), typeof(int), typeof(string) });

                try
                {
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Connections.ConnectionsDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            global::System.IObservable<global::StudentEngage.Models.Dtos.Home.ExploreDTO> global::CaldaTia.Core.Network.ITorrarelApiV2.GetExplore()
            {
                // Interface-path twin of the public GetExplore, with the same empty arrays.
                var ______arguments = new object[] {  };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetExplore", new global::System.Type[] {  });

                try
                {
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Home.ExploreDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            global::System.IObservable<global::StudentEngage.Models.Dtos.General.TermsAndConditionsDTO> global::CaldaTia.Core.Network.ITorrarelApiV2.GetLatestTermsAndConditions()
            {
                // Interface-path copy. The name string must stay identical to the public twin's.
                var ______arguments = new object[] {  };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetLatestTermsAndConditions", new global::System.Type[] {  });

                try
                {
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.General.TermsAndConditionsDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            global::System.IObservable<global::StudentEngage.Models.Dtos.Feed.FeedDTO> global::CaldaTia.Core.Network.ITorrarelApiV2.GetPublicFeed(string appName, int pageNumber, int numberOfRows)
            {
                // appName is first here too. Reordering only one copy would make the two call
                // paths send different requests.
                var ______arguments = new object[] { appName, pageNumber, numberOfRows };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPublicFeed", new global::System.Type[] { typeof(string), typeof(int), typeof(int) });

                try
                {
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Feed.FeedDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            global::System.IObservable<global::StudentEngage.Models.Dtos.Feed.FeedDTO> global::CaldaTia.Core.Network.ITorrarelApiV2.GetUnifiedFeed(global::System.DateTime pageStartDate, int pageNumber, int numberOfRows)
            {
                // The DateTime is boxed just as in the public copy.
                var ______arguments = new object[] { pageStartDate, pageNumber, numberOfRows };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetUnifiedFeed", new global::System.Type[] { typeof(global::System.DateTime), typeof(int), typeof(int) });

                try
                {
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Feed.FeedDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            global::System.IObservable<global::StudentEngage.Models.Dtos.Pages.PageInfoDTO> global::CaldaTia.Core.Network.ITorrarelApiV2.GetPageDetails(int pageId, int pageNumber, int numberOfRows)
            {
                // The same three-int order as the public GetPageDetails.
                var ______arguments = new object[] { pageId, pageNumber, numberOfRows };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPageDetails", new global::System.Type[] { typeof(int), typeof(int), typeof(int) });

                try
                {
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Pages.PageInfoDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            global::System.IObservable<global::StudentEngage.Models.Dtos.Feed.PostCommentDTO> global::CaldaTia.Core.Network.ITorrarelApiV2.PostFeedComment(int postId, global::StudentEngage.Models.Dtos.Posts.PostToFeedRequestDTO request)
            {
                // postId and the request DTO in the same order as the public copy.
                var ______arguments = new object[] { postId, request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("PostFeedComment", new global::System.Type[] { typeof(int), typeof(global::StudentEngage.Models.Dtos.Posts.PostToFeedRequestDTO) });

                try
                {
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Feed.PostCommentDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            global::System.IObservable<global::StudentEngage.Models.Dtos.Home.HomeDTO> global::CaldaTia.Core.Network.ITorrarelApiV2.GetHome()
            {
                // Interface-path twin of GetHome, with empty arrays.
                var ______arguments = new object[] {  };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetHome", new global::System.Type[] {  });

                try
                {
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Home.HomeDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            global::System.IObservable<global::StudentEngage.Models.Dtos.ToDoItems.ApiToDoItemDTO> global::CaldaTia.Core.Network.ITorrarelApiV2.GetThingToDo(int id)
            {
                // A single id, as in the public GetThingToDo.
                var ______arguments = new object[] { id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetThingToDo", new global::System.Type[] { typeof(int) });

                try
                {
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.ToDoItems.ApiToDoItemDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            global::System.IObservable<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.ToDoItems.ApiToDoItemPreviewDTO>> global::CaldaTia.Core.Network.ITorrarelApiV2.GetThingsToDo(int pageNumber, int pageSize)
            {
                // The same pageNumber, pageSize order as the public copy.
                var ______arguments = new object[] { pageNumber, pageSize };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetThingsToDo", new global::System.Type[] { typeof(int), typeof(int) });

                try
                {
                    return (global::System.IObservable<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.ToDoItems.ApiToDoItemPreviewDTO>>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            global::System.IObservable<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Benefits.ApiBenefitPreviewDTO>> global::CaldaTia.Core.Network.ITorrarelApiV2.GetBenefits(int pageNumber, int pageSize)
            {
                // Interface-path twin of GetBenefits, with the same paging order.
                var ______arguments = new object[] { pageNumber, pageSize };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetBenefits", new global::System.Type[] { typeof(int), typeof(int) });

                try
                {
                    return (global::System.IObservable<global::System.Collections.Generic.List<global::StudentEngage.Models.Dtos.Benefits.ApiBenefitPreviewDTO>>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <inheritdoc />
            global::System.IObservable<global::StudentEngage.Models.Dtos.Benefits.ApiBenefitDTO> global::CaldaTia.Core.Network.ITorrarelApiV2.GetBenefit(int benefitId)
            {
                // Interface-path twin of GetBenefit. It is the last of the twelve operations with
                // two copies.
                var ______arguments = new object[] { benefitId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetBenefit", new global::System.Type[] { typeof(int) });

                try
                {
                    return (global::System.IObservable<global::StudentEngage.Models.Dtos.Benefits.ApiBenefitDTO>)______func(Client, ______arguments);
                }
                catch(global::System.Exception ex)
                {
                    throw ex;
                }
            }
        }
    }
}
