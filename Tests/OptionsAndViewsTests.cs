/*
 * Tests that values set through one composition root reach another root started later on the same
 * app folder, and that developer options come from the command line. Each test makes a temporary
 * AppFolder, starts roots on it with Start and reads proxies or view models off them. Where a
 * value is set on a first root and asserted on a second, only what the folder keeps can carry it
 * over.
 */
using System.Globalization;
using DeepL.Models.OptionsHandling;
using DeepL.Utilities.Registry;
using DeepL.ViewModels.Statistics;

namespace Tests;

public sealed class OptionsTests
{
    [Fact]
    public void The_cef_version_and_ui_language_are_kept_for_the_next_start()
    {
        using AppFolder folder = new();
        var first = folder.Start();
        // A fresh folder has no UI language yet, so the later de-DE read can only come from what
        // the first root stored.
        Assert.Null(first.InstancePreferencesHandlingProxy.SelectedUiLanguage);

        first.CefConfigurationHandlingProxy.LastStartedCefVersion = "139.0.2";
        first.InstancePreferencesHandlingProxy.SelectedUiLanguage = CultureInfo.GetCultureInfo("de-DE");
        var second = folder.Start();

        Assert.Equal("139.0.2", second.CefConfigurationHandlingProxy.LastStartedCefVersion);
        Assert.Equal("de-DE", second.InstancePreferencesHandlingProxy.SelectedUiLanguage.Name);
    }

    [Theory]
    [InlineData(MainWindowState.Minimized, true, false)]
    [InlineData(MainWindowState.Maximized, false, true)]
    [InlineData(MainWindowState.Normal, false, false)]
    public void The_window_proxy_follows_the_last_window_state(MainWindowState state, bool minimized, bool maximized)
    {
        using AppFolder folder = new();
        // The state is set on the first root and read from the second, so Maximized, for example,
        // must come back as IsMinimized false and IsMaximized true.
        folder.Start().WindowConfiguration.LastWindowState = state;

        var proxy = folder.Start().WindowConfigurationHandlingProxy;

        Assert.Equal((minimized, maximized), (proxy.IsMinimized, proxy.IsMaximized));
    }

    [Fact]
    public void Developer_options_are_read_from_the_command_line()
    {
        using AppFolder folder = new();
        // The quotes around a=1 b=2 are expected to be stripped from the value.
        var given = folder.Start("--deepl-test-browser-authentication=cookie=1", "--deepl-simulate-cef-error=true", "--x-deepl-options=\"a=1 b=2\"").ReadDeveloperOptionsProxy;
        var absent = folder.Start("--other").ReadDeveloperOptionsProxy;

        Assert.Equal(("cookie=1", true, "a=1 b=2"), (given.TestBrowserAuthentication, given.SimulateCefError, given.XDeepLOptions));
        // Options missing from the command line read as empty strings and false, not null.
        Assert.Equal(("", false, ""), (absent.TestBrowserAuthentication, absent.SimulateCefError, absent.XDeepLOptions));
    }
}

public sealed class ViewsTests
{
    [Fact]
    public void The_tray_menu_is_off_until_the_deactivation_is_released()
    {
        using AppFolder folder = new();
        var activation = folder.Start().TrayIconMenuActivation;
        List<bool> states = [];
        using IDisposable subscription = activation.ObserveActivation.Subscribe(states.Add);

        // The subscription has already recorded true; Deactivate adds false for as long as its
        // handle is held.
        IDisposable handle = activation.Deactivate();
        Assert.False(states.Last());
        // Releasing the handle pushes true again, which gives the three states checked below.
        handle.Dispose();

        Assert.Equal([true, false, true], states);
    }

    [Theory]
    [InlineData(0, UiTheme.Dark)]
    [InlineData(1, UiTheme.Light)]
    public void The_applied_theme_is_the_os_app_theme(int appsUseLightTheme, UiTheme expected)
    {
        using AppFolder folder = new();
        // The value is written through the first root's registry and read by the second: 0 gives
        // Dark and 1 gives Light.
        folder.Start().RegistryManager.Get(RegistryNames.PersonalizeKey, RegistrySpace.CurrentUser).CreateOrOpenKey()
              .SetValue(RegistryNames.AppsUseLightThemeValueName, appsUseLightTheme);

        Assert.Equal(expected, folder.Start().UiThemingViewModel.AppliedTheme);
    }
}
