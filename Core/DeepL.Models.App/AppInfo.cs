using System.Reflection;
using DeepL.Models.InstanceId;
using DeepL.Utilities.Extensions;

namespace DeepL.Models.App;

/// <summary>
/// Versions come from this assembly; the commit hash is the part of its informational version
/// after '+', empty when the build recorded none.
/// </summary>
public sealed class AppInfo(IInstanceIdRepository instanceIdRepository) : IAppInfo {

    private static readonly Assembly assembly = typeof(AppInfo).Assembly;

    public string OsVersion { get; } = Environment.OSVersion.Version.ToString();

    public string SemanticVersion => Version.ToSemanticVersionString();

    public string CommitHash { get; } =
        assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion.Split('+').ElementAtOrDefault(1) ?? string.Empty;

    public Guid InstanceId => instanceIdRepository.Id;

    public Version Version { get; } = assembly.GetName().Version ?? new Version(0, 0, 0);

    public Version EnvironmentVersion { get; } = Environment.Version;
}
