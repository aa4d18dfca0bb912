using System.Reactive.Linq;
using System.Reactive.Subjects;
using DeepL.Utilities.Registry;
using DeepL.ViewModels.Statistics;
using Microsoft.Win32;

namespace DeepL.ViewModels.Theming;

public interface IUiThemingViewModel : IUiThemeProvider
{
    UiTheme AppliedTheme { get; }

    /// <summary>
    /// Emits the applied theme each time it changes, not the current one.
    /// </summary>
    IObservable<UiTheme> ObserveAppliedThemeChanges { get; }
}

/// <summary>
/// Applies the operating system's app theme, read from the registry: the value 0 of
/// AppsUseLightTheme means dark, anything else light. It is read again when Windows reports a
/// preference change.
/// </summary>
internal sealed class UiThemingViewModel : IUiThemingViewModel, IDisposable
{
    private readonly IRegistryKeyInfo personalizeKey;
    private readonly BehaviorSubject<UiTheme> appliedTheme;

    public UiThemingViewModel(IRegistryManager registryManager)
    {
        personalizeKey = registryManager.Get(RegistryNames.PersonalizeKey, RegistrySpace.CurrentUser);
        appliedTheme = new BehaviorSubject<UiTheme>(ReadOsTheme());
        if (OperatingSystem.IsWindows())
        {
            SystemEvents.UserPreferenceChanged += OnUserPreferenceChanged;
        }
    }

    public UiTheme AppliedTheme => appliedTheme.Value;

    public UiTheme UiTheme => AppliedTheme;

    public IObservable<UiTheme> ObserveAppliedThemeChanges => appliedTheme.DistinctUntilChanged().Skip(1);

    /// <summary>
    /// A registry that can't be read gives the light theme.
    /// </summary>
    private UiTheme ReadOsTheme()
    {
        try
        {
            return personalizeKey.OpenKey(false)?.GetValue(RegistryNames.AppsUseLightThemeValueName) is { } value && Convert.ToInt32(value) == 0
                ? UiTheme.Dark
                : UiTheme.Light;
        }
        catch (Exception)
        {
            return UiTheme.Light;
        }
    }

    private void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e) => appliedTheme.OnNext(ReadOsTheme());

    public void Dispose()
    {
        if (OperatingSystem.IsWindows())
        {
            SystemEvents.UserPreferenceChanged -= OnUserPreferenceChanged;
        }
        appliedTheme.Dispose();
    }
}
