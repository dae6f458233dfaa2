/*
 * Holds 266 static System.Type arrays for the class that implements ITorrarelApi. All of them are
 * built once, when the class's static fields are initialized, and every instance then shares the
 * same array objects, so no list is built per call. No initializer reads another field, so the
 * textual order of the declarations does not constrain construction. Each list has between one and
 * five entries, and none is empty. The fields from ______typeParameters132 to
 * ______typeParameters264 repeat, entry for entry and in the same order, the lists from the
 * unnumbered field through ______typeParameters131.
 */
using Refit;
using CaldaTia.CoreRefitInternalGenerated;
namespace Refit.Implementation {
    internal static partial class Generated {
        partial class CaldaTiaCoreNetworkITorrarelApi : global::CaldaTia.Core.Network.ITorrarelApi {
            /// <summary>
            /// Each field here lists the parameter types of one ITorrarelApi method, in the order
            /// the method declares them. Refit finds the request description for a call by the
            /// method name together with this exact list, so the types and their order must match
            /// the interface declaration. For example, a method declared as (string, int) is found
            /// with { typeof(string), typeof(int) }. The list { typeof(int), typeof(string) } names
            /// a different signature and would not match it. A body DTO appears as its declared
            /// type, as ApiUserIdentificationRequestDTO does here, and never as a subclass a caller
            /// might pass.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Authentication.ApiUserIdentificationRequestDTO)};
            /// <summary>
            /// ______typeParameters0 and ______typeParameters1 hold equal contents, string then
            /// int, but each initializer allocates its own array, so ReferenceEquals between them
            /// is false while an element-by-element comparison is true. Lists with equal contents,
            /// of which this class has many, are told apart only by the name each one is paired
            /// with. Their counterparts in the repeated run are ______typeParameters133 and
            /// ______typeParameters134, since 0 + 133 = 133 and 1 + 133 = 134.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[]{typeof(string),typeof(int)};
            static readonly global::System.Type[] ______typeParameters1 = new global::System.Type[]{typeof(string),typeof(int)};
            /// <summary>
            /// MuteSettingsDTO is referenced under StudentEngage.Models.Dto.Groups, with a singular
            /// Dto segment, while ApiCreateGroupDTO further down is under
            /// StudentEngage.Models.Dtos.Groups. In C# these are two different namespaces, so the
            /// path written here is not interchangeable with the plural one. The global:: prefix
            /// makes the lookup start at the root namespace, so a namespace named StudentEngage or
            /// System nested inside Refit.Implementation cannot capture the reference.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters2 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dto.Groups.MuteSettingsDTO)};
            /// <summary>
            /// The DTO comes first and the string second. Type comparison is exact and positional,
            /// so element 0 here is InstantMessageDTO and element 1 is string, and a list holding
            /// the same two types in the other order would not compare equal to this one.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters3 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageDTO),typeof(string)};
            /// <summary>
            /// ______typeParameters4 through ______typeParameters11 are eight consecutive
            /// one-element lists, each holding only string. Because arrays are reference types,
            /// this run allocates eight separate arrays at initialization even though their
            /// contents are identical. Nothing about the lists themselves distinguishes these eight
            /// entries.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters4 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters5 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters6 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters7 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters8 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters9 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters10 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters11 = new global::System.Type[]{typeof(string)};
            /// <summary>
            /// UserTaskListDTO appears alone here and again, followed by an int, in
            /// ______typeParameters50. Those two lists have Length 1 and Length 2, so an
            /// element-by-element comparison stops at the length check and never treats them as
            /// equal, even though element 0 is the same type in both.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters12 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.UserTasks.UserTaskListDTO)};
            static readonly global::System.Type[] ______typeParameters13 = new global::System.Type[]{typeof(string)};
            /// <summary>
            /// ______typeParameters14 through ______typeParameters17 are four one-element lists
            /// holding int. Only int itself matches typeof(int): a parameter declared as long, int?
            /// or an enum would each need a list holding that exact type.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters14 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters15 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters16 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters17 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters18 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters19 = new global::System.Type[]{typeof(int)};
            /// <summary>
            /// This is the first three-element list, with Length 3. Every entry is int, so it
            /// records only how many parameters there are and that each is an int. If two of these
            /// parameters traded places in the interface, the list would come out the same, so no
            /// comparison of type lists can notice such a swap.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters20 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters21 = new global::System.Type[]{typeof(int)};
            /// <summary>
            /// typeof(IEnumerable&lt;int&gt;) is a closed constructed generic type and equals only
            /// itself. A declaration written with List&lt;int&gt;, int[] or IEnumerable&lt;long&gt;
            /// yields a different Type object and would not match this entry. Its counterpart in
            /// the repeated run is ______typeParameters155, since 22 + 133 = 155.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters22 = new global::System.Type[]{typeof(global::System.Collections.Generic.IEnumerable<int>)};
            /// <summary>
            /// The lists string, int, int appear here and again in ______typeParameters39 and
            /// ______typeParameters56, and once more in the repeated run. All three compare equal
            /// element by element.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters23 = new global::System.Type[]{typeof(string),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters24 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Pages.CreatePageDTO)};
            static readonly global::System.Type[] ______typeParameters25 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters26 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters27 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters28 = new global::System.Type[]{typeof(int)};
            /// <summary>
            /// NewUserPagePostDTO followed by int has the same shape as NewUserPagePostCommentDTO
            /// followed by int in ______typeParameters76. The shapes match, but element 0 holds a
            /// different type in each, so the two lists are unequal at index 0.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters29 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Pages.Posts.NewUserPagePostDTO),typeof(int)};
            static readonly global::System.Type[] ______typeParameters30 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters31 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters32 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters33 = new global::System.Type[]{typeof(int)};
            /// <summary>
            /// PageCategory appears in four lists and at different positions. Here it is element 1,
            /// after a string. In ______typeParameters35 it is element 0, and in
            /// ______typeParameters43 and ______typeParameters44 it is element 2.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters34 = new global::System.Type[]{typeof(string),typeof(global::StudentEngage.Models.PageCategory)};
            /// <summary>
            /// Compare this list with ______typeParameters43. Both hold one PageCategory and two
            /// ints, yet element 0 here is PageCategory while element 0 there is int. A positional
            /// comparison therefore fails at the first element, even though the two lists hold the
            /// same multiset of types.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters35 = new global::System.Type[]{typeof(global::StudentEngage.Models.PageCategory),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters36 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            /// <summary>
            /// EditPageDTO here and CreatePageDTO in ______typeParameters24 are separate types in
            /// the same namespace, StudentEngage.Models.Dtos.Pages. Each is matched only by its own
            /// Type.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters37 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Pages.EditPageDTO)};
            static readonly global::System.Type[] ______typeParameters38 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters39 = new global::System.Type[]{typeof(string),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters40 = new global::System.Type[]{typeof(int),typeof(int)};
            /// <summary>
            /// typeof(global::System.Nullable&lt;int&gt;) is the same Type as typeof(int?), and it
            /// differs from typeof(int). This list, int? then int then int, differs from
            /// ______typeParameters36, int int int, only at element 0, and that one entry is enough
            /// to make the two unequal. Its counterpart in the repeated run is
            /// ______typeParameters174.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters41 = new global::System.Type[]{typeof(global::System.Nullable<int>),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters42 = new global::System.Type[]{typeof(int),typeof(int)};
            /// <summary>
            /// ______typeParameters43 and ______typeParameters44 hold identical contents, int then
            /// int then PageCategory, as separate arrays. They are repeated in the same adjacent
            /// order as ______typeParameters176 and ______typeParameters177.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters43 = new global::System.Type[]{typeof(int),typeof(int),typeof(global::StudentEngage.Models.PageCategory)};
            static readonly global::System.Type[] ______typeParameters44 = new global::System.Type[]{typeof(int),typeof(int),typeof(global::StudentEngage.Models.PageCategory)};
            /// <summary>
            /// UserTaskMoveDTO here, UserTaskDTO in ______typeParameters47 and UserTaskListMoveDTO
            /// in ______typeParameters48 are three distinct types under
            /// StudentEngage.Models.Dtos.UserTasks. Each one-element list matches only its own
            /// type.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters45 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.UserTasks.UserTaskMoveDTO)};
            /// <summary>
            /// This is a four-element list, int then string then int then int, with the string at
            /// index 1. It is equal to ______typeParameters118 and ______typeParameters119, but not
            /// to ______typeParameters120, whose index 0 is string rather than int.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters46 = new global::System.Type[]{typeof(int),typeof(string),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters47 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.UserTasks.UserTaskDTO)};
            static readonly global::System.Type[] ______typeParameters48 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.UserTasks.UserTaskListMoveDTO)};
            /// <summary>
            /// UserTaskSummaryDTO followed by int, and UserTaskListDTO followed by int on the next
            /// field, both have Length 2 with an int at index 1. They differ only at index 0.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters49 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.UserTasks.UserTaskSummaryDTO),typeof(int)};
            static readonly global::System.Type[] ______typeParameters50 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.UserTasks.UserTaskListDTO),typeof(int)};
            static readonly global::System.Type[] ______typeParameters51 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters52 = new global::System.Type[]{typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters53 = new global::System.Type[]{typeof(int)};
            /// <summary>
            /// int followed by string occurs in many two-element lists in this class, including
            /// this one and ______typeParameters57. The reverse order, string followed by int,
            /// occurs only in ______typeParameters0 and ______typeParameters1 and their repeats.
            /// The two orders never compare equal.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters54 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters55 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.InstantMessaging.NewThreadCreationRequestDTO)};
            static readonly global::System.Type[] ______typeParameters56 = new global::System.Type[]{typeof(string),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters57 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters58 = new global::System.Type[]{typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters59 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            /// <summary>
            /// string followed by string has Length 2. It appears here and in
            /// ______typeParameters90 and ______typeParameters93, so three lists in this run share
            /// the same contents.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters60 = new global::System.Type[]{typeof(string),typeof(string)};
            /// <summary>
            /// int, int, int, string has Length 4, while ______typeParameters62, int, int, string,
            /// has Length 3. The first three entries of this list are not a match for that list,
            /// because lengths must agree before any elements are compared.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters61 = new global::System.Type[]{typeof(int),typeof(int),typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters62 = new global::System.Type[]{typeof(int),typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters63 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters64 = new global::System.Type[]{typeof(int)};
            /// <summary>
            /// ______typeParameters65 and ______typeParameters66 hold the same four entries, int,
            /// int, string, int, in separate arrays. Their counterparts in the repeated run are
            /// ______typeParameters198 and ______typeParameters199.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters65 = new global::System.Type[]{typeof(int),typeof(int),typeof(string),typeof(int)};
            static readonly global::System.Type[] ______typeParameters66 = new global::System.Type[]{typeof(int),typeof(int),typeof(string),typeof(int)};
            /// <summary>
            /// ApiCreateGroupDTO sits under the plural Dtos.Groups namespace. This is not the same
            /// namespace as Dto.Groups, which holds MuteSettingsDTO, so the two paths are not
            /// interchangeable.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters67 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Groups.ApiCreateGroupDTO)};
            static readonly global::System.Type[] ______typeParameters68 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters69 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters70 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters71 = new global::System.Type[]{typeof(int),typeof(string)};
            /// <summary>
            /// bool appears in only two lists of this run: here, as int then bool, and at the end
            /// of ______typeParameters107. A bool is matched only by typeof(bool), not by a
            /// nullable bool or an int.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters72 = new global::System.Type[]{typeof(int),typeof(bool)};
            static readonly global::System.Type[] ______typeParameters73 = new global::System.Type[]{typeof(int),typeof(string)};
            /// <summary>
            /// ______typeParameters74 and ______typeParameters75 repeat int, int, int, string. The
            /// same four entries also begin ______typeParameters121 and ______typeParameters122,
            /// but those lists have Length 5 and so are not equal to these.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters74 = new global::System.Type[]{typeof(int),typeof(int),typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters75 = new global::System.Type[]{typeof(int),typeof(int),typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters76 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Pages.Posts.NewUserPagePostCommentDTO),typeof(int)};
            /// <summary>
            /// Two adjacent lists each hold one ApiCommentUpdateDTO. The same pattern occurs with
            /// ApiPostUpdateDTO in ______typeParameters85 and ______typeParameters86, and both
            /// pairs recur in the repeated run, 133 fields further on.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters77 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Posts.ApiCommentUpdateDTO)};
            static readonly global::System.Type[] ______typeParameters78 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Posts.ApiCommentUpdateDTO)};
            static readonly global::System.Type[] ______typeParameters79 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters80 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters81 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters82 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters83 = new global::System.Type[]{typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters84 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters85 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Posts.ApiPostUpdateDTO)};
            static readonly global::System.Type[] ______typeParameters86 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Posts.ApiPostUpdateDTO)};
            static readonly global::System.Type[] ______typeParameters87 = new global::System.Type[]{typeof(int),typeof(string)};
            /// <summary>
            /// int, string, string, int has Length 4, with strings at indices 1 and 2.
            /// ______typeParameters110 holds the same two types in a different arrangement, string,
            /// string, int, int, and is not equal to this list.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters88 = new global::System.Type[]{typeof(int),typeof(string),typeof(string),typeof(int)};
            static readonly global::System.Type[] ______typeParameters89 = new global::System.Type[]{typeof(int),typeof(string)};
            /// <summary>
            /// ______typeParameters87 through ______typeParameters96 form a run of two-element
            /// lists. In it, int followed by string occurs seven times, and string followed by
            /// string occurs twice, at ______typeParameters90 and ______typeParameters93.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters90 = new global::System.Type[]{typeof(string),typeof(string)};
            static readonly global::System.Type[] ______typeParameters91 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters92 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters93 = new global::System.Type[]{typeof(string),typeof(string)};
            static readonly global::System.Type[] ______typeParameters94 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters95 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters96 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters97 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters98 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters99 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters100 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            /// <summary>
            /// ApiMessageUpdateDTO lives under StudentEngage.Models.Dtos.Messages. The
            /// InstantMessageDTO used earlier lives under Dtos.InstantMessaging, so the two message
            /// types are separate and are never matched by each other's Type.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters101 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Messages.ApiMessageUpdateDTO)};
            static readonly global::System.Type[] ______typeParameters102 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters103 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters104 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters105 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.SelfRegistration.RegistrationFormDTO)};
            /// <summary>
            /// ______typeParameters106 and ______typeParameters107 agree in their first three
            /// entries, int, string, string, and differ only at index 3: string here and bool
            /// there. That single difference is enough to make the lists unequal.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters106 = new global::System.Type[]{typeof(int),typeof(string),typeof(string),typeof(string)};
            static readonly global::System.Type[] ______typeParameters107 = new global::System.Type[]{typeof(int),typeof(string),typeof(string),typeof(bool)};
            static readonly global::System.Type[] ______typeParameters108 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters109 = new global::System.Type[]{typeof(int)};
            /// <summary>
            /// string, string, int, int is held here and in ______typeParameters120. The two arrays
            /// are separate objects with equal contents.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters110 = new global::System.Type[]{typeof(string),typeof(string),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters111 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters112 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters113 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters114 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters115 = new global::System.Type[]{typeof(int)};
            /// <summary>
            /// MobileDeviceTypes follows a string here, giving Length 2. ______typeParameters117
            /// adds a trailing string, giving Length 3. Sharing the first two entries does not make
            /// the lists equal, because their lengths differ.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters116 = new global::System.Type[]{typeof(string),typeof(global::StudentEngage.Models.MobileDeviceTypes)};
            static readonly global::System.Type[] ______typeParameters117 = new global::System.Type[]{typeof(string),typeof(global::StudentEngage.Models.MobileDeviceTypes),typeof(string)};
            static readonly global::System.Type[] ______typeParameters118 = new global::System.Type[]{typeof(int),typeof(string),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters119 = new global::System.Type[]{typeof(int),typeof(string),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters120 = new global::System.Type[]{typeof(string),typeof(string),typeof(int),typeof(int)};
            /// <summary>
            /// ______typeParameters121 and ______typeParameters122 are the longest lists in the
            /// class, each with Length 5: int, int, int, string, string. Their counterparts in the
            /// repeated run are ______typeParameters254 and ______typeParameters255.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters121 = new global::System.Type[]{typeof(int),typeof(int),typeof(int),typeof(string),typeof(string)};
            static readonly global::System.Type[] ______typeParameters122 = new global::System.Type[]{typeof(int),typeof(int),typeof(int),typeof(string),typeof(string)};
            static readonly global::System.Type[] ______typeParameters123 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters124 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters125 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters126 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters127 = new global::System.Type[]{typeof(string)};
            /// <summary>
            /// string, string, string has Length 3 and contains only strings. As with the all-int
            /// lists, reordering these three same-typed parameters would leave the list unchanged.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters128 = new global::System.Type[]{typeof(string),typeof(string),typeof(string)};
            /// <summary>
            /// System.DateTime is matched exactly. A parameter declared as DateTimeOffset or
            /// DateTime? would produce a different Type at either index. This is the only list in
            /// the first run that mentions DateTime, and its counterpart in the repeated run is
            /// ______typeParameters262.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters129 = new global::System.Type[]{typeof(global::System.DateTime),typeof(global::System.DateTime)};
            static readonly global::System.Type[] ______typeParameters130 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters131 = new global::System.Type[]{typeof(string)};
            /// <summary>
            /// The repeated run starts here. ______typeParameters132 has the same contents as the
            /// unnumbered field, ApiUserIdentificationRequestDTO. From the next field onward, each
            /// ______typeParametersN equals ______typeParameters(N − 133): for example, 133 − 133 =
            /// 0.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters132 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Authentication.ApiUserIdentificationRequestDTO)};
            static readonly global::System.Type[] ______typeParameters133 = new global::System.Type[]{typeof(string),typeof(int)};
            static readonly global::System.Type[] ______typeParameters134 = new global::System.Type[]{typeof(string),typeof(int)};
            /// <summary>
            /// MuteSettingsDTO again uses the singular Dto.Groups path, matching
            /// ______typeParameters2, since 135 − 133 = 2. Both references point at the same type,
            /// so the two lists are equal element by element.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters135 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dto.Groups.MuteSettingsDTO)};
            static readonly global::System.Type[] ______typeParameters136 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.InstantMessaging.InstantMessageDTO),typeof(string)};
            static readonly global::System.Type[] ______typeParameters137 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters138 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters139 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters140 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters141 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters142 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters143 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters144 = new global::System.Type[]{typeof(string)};
            /// <summary>
            /// UserTaskListDTO alone, equal to ______typeParameters12, since 145 − 133 = 12. Its
            /// two-element relative, with a trailing int, reappears as ______typeParameters183.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters145 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.UserTasks.UserTaskListDTO)};
            static readonly global::System.Type[] ______typeParameters146 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters147 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters148 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters149 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters150 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters151 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters152 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters153 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters154 = new global::System.Type[]{typeof(int)};
            /// <summary>
            /// IEnumerable&lt;int&gt; again, equal to ______typeParameters22, since 155 − 133 = 22.
            /// The same exact-type rule applies, so a list or array type in the declaration would
            /// not match.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters155 = new global::System.Type[]{typeof(global::System.Collections.Generic.IEnumerable<int>)};
            static readonly global::System.Type[] ______typeParameters156 = new global::System.Type[]{typeof(string),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters157 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Pages.CreatePageDTO)};
            static readonly global::System.Type[] ______typeParameters158 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters159 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters160 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters161 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters162 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Pages.Posts.NewUserPagePostDTO),typeof(int)};
            static readonly global::System.Type[] ______typeParameters163 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters164 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters165 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters166 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters167 = new global::System.Type[]{typeof(string),typeof(global::StudentEngage.Models.PageCategory)};
            /// <summary>
            /// PageCategory first, then two ints, mirroring ______typeParameters35.
            /// ______typeParameters176 and ______typeParameters177 mirror the lists where
            /// PageCategory comes last, so the positional difference between the two shapes carries
            /// over into this run.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters168 = new global::System.Type[]{typeof(global::StudentEngage.Models.PageCategory),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters169 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters170 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Pages.EditPageDTO)};
            static readonly global::System.Type[] ______typeParameters171 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters172 = new global::System.Type[]{typeof(string),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters173 = new global::System.Type[]{typeof(int),typeof(int)};
            /// <summary>
            /// int? then int then int, mirroring ______typeParameters41, since 174 − 133 = 41. The
            /// only other list in this run with three ints, ______typeParameters187 through the
            /// int-only lists, is unequal to it because Nullable&lt;int&gt; differs from int at
            /// index 0.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters174 = new global::System.Type[]{typeof(global::System.Nullable<int>),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters175 = new global::System.Type[]{typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters176 = new global::System.Type[]{typeof(int),typeof(int),typeof(global::StudentEngage.Models.PageCategory)};
            static readonly global::System.Type[] ______typeParameters177 = new global::System.Type[]{typeof(int),typeof(int),typeof(global::StudentEngage.Models.PageCategory)};
            static readonly global::System.Type[] ______typeParameters178 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.UserTasks.UserTaskMoveDTO)};
            static readonly global::System.Type[] ______typeParameters179 = new global::System.Type[]{typeof(int),typeof(string),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters180 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.UserTasks.UserTaskDTO)};
            static readonly global::System.Type[] ______typeParameters181 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.UserTasks.UserTaskListMoveDTO)};
            static readonly global::System.Type[] ______typeParameters182 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.UserTasks.UserTaskSummaryDTO),typeof(int)};
            static readonly global::System.Type[] ______typeParameters183 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.UserTasks.UserTaskListDTO),typeof(int)};
            static readonly global::System.Type[] ______typeParameters184 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters185 = new global::System.Type[]{typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters186 = new global::System.Type[]{typeof(int)};
            /// <summary>
            /// int followed by string, equal to ______typeParameters72 in the first run. Each of
            /// the two arrays is a separate object, so they share contents but not identity.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters187 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters188 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.InstantMessaging.NewThreadCreationRequestDTO)};
            static readonly global::System.Type[] ______typeParameters189 = new global::System.Type[]{typeof(string),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters190 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters191 = new global::System.Type[]{typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters192 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters193 = new global::System.Type[]{typeof(string),typeof(string)};
            static readonly global::System.Type[] ______typeParameters194 = new global::System.Type[]{typeof(int),typeof(int),typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters195 = new global::System.Type[]{typeof(int),typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters196 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters197 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters198 = new global::System.Type[]{typeof(int),typeof(int),typeof(string),typeof(int)};
            static readonly global::System.Type[] ______typeParameters199 = new global::System.Type[]{typeof(int),typeof(int),typeof(string),typeof(int)};
            static readonly global::System.Type[] ______typeParameters200 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Groups.ApiCreateGroupDTO)};
            static readonly global::System.Type[] ______typeParameters201 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters202 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters203 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters204 = new global::System.Type[]{typeof(int),typeof(string)};
            /// <summary>
            /// int followed by bool, mirroring ______typeParameters90. The other bool in this run
            /// is the last element of ______typeParameters240, mirroring ______typeParameters107.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters205 = new global::System.Type[]{typeof(int),typeof(bool)};
            static readonly global::System.Type[] ______typeParameters206 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters207 = new global::System.Type[]{typeof(int),typeof(int),typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters208 = new global::System.Type[]{typeof(int),typeof(int),typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters209 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Pages.Posts.NewUserPagePostCommentDTO),typeof(int)};
            /// <summary>
            /// The two ApiCommentUpdateDTO lists, ______typeParameters210 and
            /// ______typeParameters211, mirror ______typeParameters77 and ______typeParameters78 in
            /// the same adjacent order.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters210 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Posts.ApiCommentUpdateDTO)};
            static readonly global::System.Type[] ______typeParameters211 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Posts.ApiCommentUpdateDTO)};
            static readonly global::System.Type[] ______typeParameters212 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters213 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters214 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters215 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters216 = new global::System.Type[]{typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters217 = new global::System.Type[]{typeof(int)};
            /// <summary>
            /// The ApiPostUpdateDTO pair, ______typeParameters218 and ______typeParameters219,
            /// mirrors ______typeParameters85 and ______typeParameters86, since 218 − 133 = 85.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters218 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Posts.ApiPostUpdateDTO)};
            static readonly global::System.Type[] ______typeParameters219 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Posts.ApiPostUpdateDTO)};
            static readonly global::System.Type[] ______typeParameters220 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters221 = new global::System.Type[]{typeof(int),typeof(string),typeof(string),typeof(int)};
            static readonly global::System.Type[] ______typeParameters222 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters223 = new global::System.Type[]{typeof(string),typeof(string)};
            static readonly global::System.Type[] ______typeParameters224 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters225 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters226 = new global::System.Type[]{typeof(string),typeof(string)};
            static readonly global::System.Type[] ______typeParameters227 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters228 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters229 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters230 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters231 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters232 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters233 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            /// <summary>
            /// ApiMessageUpdateDTO alone, equal to ______typeParameters101, since 234 − 133 = 101.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters234 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.Messages.ApiMessageUpdateDTO)};
            static readonly global::System.Type[] ______typeParameters235 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters236 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters237 = new global::System.Type[]{typeof(int),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters238 = new global::System.Type[]{typeof(global::StudentEngage.Models.Dtos.SelfRegistration.RegistrationFormDTO)};
            /// <summary>
            /// int, string, string, string, mirroring ______typeParameters106. The next field
            /// differs from it only at index 3, where it holds bool instead of string.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters239 = new global::System.Type[]{typeof(int),typeof(string),typeof(string),typeof(string)};
            static readonly global::System.Type[] ______typeParameters240 = new global::System.Type[]{typeof(int),typeof(string),typeof(string),typeof(bool)};
            static readonly global::System.Type[] ______typeParameters241 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters242 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters243 = new global::System.Type[]{typeof(string),typeof(string),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters244 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters245 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters246 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters247 = new global::System.Type[]{typeof(int),typeof(string)};
            static readonly global::System.Type[] ______typeParameters248 = new global::System.Type[]{typeof(int)};
            /// <summary>
            /// ______typeParameters249 and ______typeParameters250 mirror the MobileDeviceTypes
            /// lists ______typeParameters116 and ______typeParameters117, with Lengths 2 and 3.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters249 = new global::System.Type[]{typeof(string),typeof(global::StudentEngage.Models.MobileDeviceTypes)};
            static readonly global::System.Type[] ______typeParameters250 = new global::System.Type[]{typeof(string),typeof(global::StudentEngage.Models.MobileDeviceTypes),typeof(string)};
            static readonly global::System.Type[] ______typeParameters251 = new global::System.Type[]{typeof(int),typeof(string),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters252 = new global::System.Type[]{typeof(int),typeof(string),typeof(int),typeof(int)};
            static readonly global::System.Type[] ______typeParameters253 = new global::System.Type[]{typeof(string),typeof(string),typeof(int),typeof(int)};
            /// <summary>
            /// The two five-element lists in this run, with the same Length 5 and entry order as
            /// their counterparts 133 fields earlier.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters254 = new global::System.Type[]{typeof(int),typeof(int),typeof(int),typeof(string),typeof(string)};
            static readonly global::System.Type[] ______typeParameters255 = new global::System.Type[]{typeof(int),typeof(int),typeof(int),typeof(string),typeof(string)};
            static readonly global::System.Type[] ______typeParameters256 = new global::System.Type[]{typeof(int)};
            static readonly global::System.Type[] ______typeParameters257 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters258 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters259 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters260 = new global::System.Type[]{typeof(string)};
            static readonly global::System.Type[] ______typeParameters261 = new global::System.Type[]{typeof(string),typeof(string),typeof(string)};
            /// <summary>
            /// The DateTime pair again, equal to ______typeParameters129, since 262 − 133 = 129.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters262 = new global::System.Type[]{typeof(global::System.DateTime),typeof(global::System.DateTime)};
            static readonly global::System.Type[] ______typeParameters263 = new global::System.Type[]{typeof(string)};
            /// <summary>
            /// This is the last field and is equal to ______typeParameters131, since 264 − 133 =
            /// 131. The repeated run therefore ends with the same one-string list that ends the
            /// first run, and both runs hold 133 lists each.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters264 = new global::System.Type[]{typeof(string)};
        }
    }
}
