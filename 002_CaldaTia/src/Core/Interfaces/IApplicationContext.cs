/*
 * Read-only contract exposing the application name, version number and version name as strings.
 */
namespace CaldaTia.Core.Interfaces
{
    public interface IApplicationContext
    {
        string ApplicationName { get; }

        string VersionNumber { get; }

        string VersionName { get; }
    }
}
