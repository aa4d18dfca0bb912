/*
 * Read-only description of the running app: OS and app versions, the build commit, a per-install
 * instance id, and an enum of installer kinds.
 */
namespace DeepL.Models.App;

public interface IAppInfo {
    public enum UsedInstaller {
        Unspecified,
        Squirrel,
        ZeroInstall
    }

    public string OsVersion { get; }

    public string SemanticVersion { get; }

    public string CommitHash { get; }

    public Guid InstanceId { get; }

    public Version Version { get; }

    /// <summary>
    ///     The version of the current environment
    /// </summary>
    public Version EnvironmentVersion { get; }
}
