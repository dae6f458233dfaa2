/*
 * Implements five calls of a REST interface by delegating each one to a shared request builder.
 * Every method packs its parameters into an object array in declaration order. It asks
 * requestBuilder for a function keyed by the method name and parameter types, then invokes that
 * function with this.Client and the array. Finally it casts the untyped result to the declared
 * task type and awaits it. The methods share only requestBuilder, Client and the type-parameter
 * fields, so they can be called in any order.
 */
#nullable enable
namespace Refit.Implementation;

internal static partial class Generated
{
    partial class CaldaTiaCoreNetworkITorrarelApi : CaldaTia.Core.Network.ITorrarelApi
    {
    /// <inheritdoc />
    async System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Exams.ExamsDTO> global::CaldaTia.Core.Network.ITorrarelApi.GetExams()
    {
        // The array is empty because GetExams takes no parameters; func reads arguments by
        // position.
        var arguments = new object[]{};
        // The empty type array selects the parameterless GetExams method, and null means there are
        // no generic method arguments.
        var func = requestBuilder.BuildRestResultFuncForMethod("GetExams", global::System.Array.Empty<global::System.Type>() , null);
        try
        {
            // func returns an untyped object, so it is cast to the declared task type before
            // awaiting. A mismatched type would throw InvalidCastException here.
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context.
            return await ((global::System.Threading.Tasks.Task<StudentEngage.Models.Dtos.Exams.ExamsDTO>)func(this.Client,arguments)).ConfigureAwait(false);
        }
        catch(global::System.Exception ex)
        {
            throw ex;
        }
    }

    /// <inheritdoc />
    async System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Timetable.TimetablesDTO> global::CaldaTia.Core.Network.ITorrarelApi.GetTimetable(System.DateTime start,System.DateTime end)
    {
        // start precedes end to match the declaration order, so swapping them would send each date
        // in the other's place.
        var arguments = new object[]{start,end};
        // The name string and the ______typeParameters262 types together select the GetTimetable
        // overload on ITorrarelApi, so renaming or retyping that interface method must be matched
        // here.
        var func = requestBuilder.BuildRestResultFuncForMethod("GetTimetable", ______typeParameters262, null);
        try
        {
            return await ((global::System.Threading.Tasks.Task<StudentEngage.Models.Dtos.Timetable.TimetablesDTO>)func(this.Client,arguments)).ConfigureAwait(false);
        }
        catch(global::System.Exception ex)
        {
            throw ex;
        }
    }

    /// <inheritdoc />
    async System.Threading.Tasks.Task<global::CaldaTia.Core.ViewModels.Dto.UserPermissionsAndInteractions.UserEdgeRoleDto> global::CaldaTia.Core.Network.ITorrarelApi.GetEdgeRoleInfo(string accessToken)
    {
        var arguments = new object[]{accessToken};
        // ______typeParameters263 must describe a single string parameter for the lookup to match
        // GetEdgeRoleInfo(string).
        var func = requestBuilder.BuildRestResultFuncForMethod("GetEdgeRoleInfo", ______typeParameters263, null);
        try
        {
            return await ((global::System.Threading.Tasks.Task<CaldaTia.Core.ViewModels.Dto.UserPermissionsAndInteractions.UserEdgeRoleDto>)func(this.Client,arguments)).ConfigureAwait(false);
        }
        catch(global::System.Exception ex)
        {
            throw ex;
        }
    }

    /// <inheritdoc />
    async System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.Authentication.EdgeTokenDTO> global::CaldaTia.Core.Network.ITorrarelApi.GetEdgeToken()
    {
        var arguments = new object[]{};
        var func = requestBuilder.BuildRestResultFuncForMethod("GetEdgeToken", global::System.Array.Empty<global::System.Type>() , null);
        try
        {
            // This follows the same pattern as GetExams: no arguments, an empty type array, and a
            // cast to the EdgeTokenDTO task.
            return await ((global::System.Threading.Tasks.Task<StudentEngage.Models.Dtos.Authentication.EdgeTokenDTO>)func(this.Client,arguments)).ConfigureAwait(false);
        }
        catch(global::System.Exception ex)
        {
            throw ex;
        }
    }

    /// <inheritdoc />
    async System.Threading.Tasks.Task<global::StudentEngage.Models.Dtos.General.ExternalLinkDTO> global::CaldaTia.Core.Network.ITorrarelApi.GetProspectusLandingPage(string appName)
    {
        var arguments = new object[]{appName};
        // appName is the only positional argument, and ______typeParameters264 must list its
        // string type.
        var func = requestBuilder.BuildRestResultFuncForMethod("GetProspectusLandingPage", ______typeParameters264, null);
        try
        {
            return await ((global::System.Threading.Tasks.Task<StudentEngage.Models.Dtos.General.ExternalLinkDTO>)func(this.Client,arguments)).ConfigureAwait(false);
        }
        catch(global::System.Exception ex)
        {
            throw ex;
        }
    }
    }
}
