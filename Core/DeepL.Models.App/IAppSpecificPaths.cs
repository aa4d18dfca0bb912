/*
 * Central catalogue of the file and folder locations the app reads and writes, such as settings,
 * experiment overrides, OIDC discovery, history and feature databases, and the installation-source
 * file.
 */
namespace DeepL.Models.App;

public interface IAppSpecificPaths {

    public string DeepLAppDataDirectory { get; }

    public string ExecutableDirectory { get; }

    public string DefaultZeroInstallDirectory { get; }

    public string DeepLExeConfigFile { get; }

    public string HiddenMenuFolder { get; }
    /// <summary>
    /// Sits beside HiddenMenuFolder and is presumably located inside it.
    /// </summary>
    public string HiddenMenuEnvironmentConfigFile { get; }

    public string DeveloperOptionsFile { get; }

    public string UserSettingsFile { get; }

    public string AbExperimentationOverridesFile { get; }

    public string AbExperimentationFile { get; }

    public string LocalOidcDiscoveryFile { get; }

    public string LocalOidcDiscoveryTestFile { get; }

    /// <summary>
    /// This is a method rather than a property because the history file path depends on the given
    /// user id.
    /// </summary>
    public string DetermineTranslationHistoryFile(Guid userId);

    public string TranslationHistoryConsentFile { get; }

    public string InstallationSourceFile { get; }

    public string TranslatorStateFile { get; }

    public string UiTestDataDirectory { get; }

    public string FeatureUsageHistoryDatabaseFile { get; }

    public string FeatureGatesDatabaseFile { get; }

    public string StatsigStorageDirectory { get; }
}
