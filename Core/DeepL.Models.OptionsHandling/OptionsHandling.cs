/*
 * Holds the user options in a record that a repository loads from the user settings file when it
 * is built. Each setter makes a changed copy with a with expression, swaps it into the repository
 * and saves the whole file, so getters always read the latest copy. Developer options come
 * separately, from command-line arguments of the form --name=value.
 */
using System.Globalization;
using DeepL.Models.App;
using DeepL.Persistence;
using DeepL.Utilities.Logging;

namespace DeepL.Models.OptionsHandling;

public enum MainWindowState
{
    Normal,
    Minimized,
    Maximized
}

public interface ICefConfigurationHandling
{
    string? LastStartedCefVersion { get; set; }
}

public interface IInstancePreferencesHandling
{
    /// <summary>
    /// Null when the user selected none.
    /// </summary>
    CultureInfo? SelectedUiLanguage { get; set; }
}

public interface IWindowConfigurationHandling
{
    MainWindowState LastWindowState { get; set; }
}

public interface IReadDeveloperOptions
{
    string TestBrowserAuthentication { get; }

    bool SimulateCefError { get; }

    string XDeepLOptions { get; }
}

internal sealed record UserSettingsEntity
{
    public string? LastStartedCefVersion { get; set; }

    public string? SelectedUiLanguage { get; set; }

    public MainWindowState LastWindowState { get; set; }
}

internal sealed class UserSettingsRepository : RepositoryBase<UserSettingsEntity>
{
    /// <summary>
    /// Starts with null strings and the Normal window state, the enum's first member, until Load
    /// replaces it.
    /// </summary>
    public override UserSettingsEntity Entity { get; set; } = new();

    public UserSettingsRepository(IAppSpecificPaths appSpecificPaths, Func<string, IStreamProvider> streamProviderFactory, ISerializer serializer, ILogger logger)
        : base(streamProviderFactory(appSpecificPaths.UserSettingsFile), serializer, logger)
    {
        // Loaded in the constructor so that the first getter already sees the stored values.
        Load();
    }
}

/// <summary>
/// The options kept in the user settings file; each change is saved at once.
/// </summary>
internal sealed class OptionsHandling(UserSettingsRepository repository)
    : ICefConfigurationHandling, IInstancePreferencesHandling, IWindowConfigurationHandling
{
    public string? LastStartedCefVersion
    {
        get => repository.Entity.LastStartedCefVersion;
        // The with expression copies the record, so the previous entity is never changed in place.
        set => Save(repository.Entity with { LastStartedCefVersion = value });
    }

    public CultureInfo? SelectedUiLanguage
    {
        // GetCultureInfo throws CultureNotFoundException for a stored name it does not know.
        get => repository.Entity.SelectedUiLanguage is { } name ? CultureInfo.GetCultureInfo(name) : null;
        // Stores the culture name, for example "de-DE"; assigning null clears the stored language.
        set => Save(repository.Entity with { SelectedUiLanguage = value?.Name });
    }

    public MainWindowState LastWindowState
    {
        get => repository.Entity.LastWindowState;
        set => Save(repository.Entity with { LastWindowState = value });
    }

    private void Save(UserSettingsEntity entity)
    {
        repository.Entity = entity;
        repository.Save();
    }
}

/// <summary>
/// Reads the developer options from the program's command line; an option not given reads as
/// empty or false.
/// </summary>
internal sealed class CommandLineDeveloperOptions(IReadOnlyList<string> arguments) : IReadDeveloperOptions
{
    public string TestBrowserAuthentication => Read("--deepl-test-browser-authentication");

    /// <summary>
    /// Only a value that bool.TryParse reads as true, such as "true" or "True", turns this on; an
    /// absent or unparsable value gives false.
    /// </summary>
    public bool SimulateCefError => bool.TryParse(Read("--deepl-simulate-cef-error"), out bool simulate) && simulate;

    public string XDeepLOptions => Read("--x-deepl-options");

    /// <summary>
    /// For example, --x-deepl-options="a b" yields a b. The name must be followed directly by '=',
    /// the first match wins, and only surrounding quotes are trimmed.
    /// </summary>
    private string Read(string option) =>
        arguments.Where(argument => argument.StartsWith(option + "=", StringComparison.Ordinal))
                 .Select(argument => argument[(option.Length + 1)..].Trim('"'))
                 .FirstOrDefault() ?? string.Empty;
}
