/*
 * Derives the program's file and folder paths by joining fixed names onto one root folder; nothing
 * is created or checked on disk here.
 */
namespace DeepL.Models.App;

/// <summary>
/// Every path lies under one root folder, the user's local application data folder in the program.
/// </summary>
public sealed class AppSpecificPaths(string deepLAppDataDirectory) : IAppSpecificPaths {

    public string DeepLAppDataDirectory { get; } = deepLAppDataDirectory;

    /// <summary>
    /// The only path not under the root: the folder the running program loads from.
    /// </summary>
    public string ExecutableDirectory { get; } = AppContext.BaseDirectory;

    public string DefaultZeroInstallDirectory => In("ZeroInstall");

    public string DeepLExeConfigFile => In("DeepL.exe.config");

    public string HiddenMenuFolder => In("HiddenMenu");

    /// <summary>
    /// Nested one level down, inside the HiddenMenu folder.
    /// </summary>
    public string HiddenMenuEnvironmentConfigFile => Path.Combine(HiddenMenuFolder, "environment.json");

    public string DeveloperOptionsFile => In("developer-options.json");

    public string UserSettingsFile => In("user-settings.json");

    public string AbExperimentationOverridesFile => In("ab-experimentation-overrides.json");

    public string AbExperimentationFile => In("ab-experimentation.json");

    public string LocalOidcDiscoveryFile => In("oidc-discovery.json");

    public string LocalOidcDiscoveryTestFile => In("oidc-discovery-test.json");

    /// <summary>
    /// The id is formatted in the Guid's default hyphenated form, so each user gets a separate
    /// history file.
    /// </summary>
    public string DetermineTranslationHistoryFile(Guid userId) => In($"translation-history-{userId}.db");

    public string TranslationHistoryConsentFile => In("translation-history-consent.json");

    public string InstallationSourceFile => In("installation-source.txt");

    public string TranslatorStateFile => In("translator-state.json");

    public string UiTestDataDirectory => In("UiTestData");

    public string FeatureUsageHistoryDatabaseFile => In("feature-usage-history.db");

    public string FeatureGatesDatabaseFile => In("feature-gates.db");

    public string StatsigStorageDirectory => In("Statsig");

    /// <summary>
    /// Path.Combine appends a relative name to the root; each name passed here is a plain file or
    /// folder name.
    /// </summary>
    private string In(string name) => Path.Combine(DeepLAppDataDirectory, name);
}
