/*
 * OnStartup builds everything in order: the composition root first, then the dialog services that
 * later code reaches through the App's properties, and last the tray icon, whose command lazily
 * creates a single main window. OnExit disposes the tray icon and then the root.
 */
using System.IO;
using System.Resources;
using System.Windows;
using DeepL.DI;
using DeepL.Utilities.Constants;
using DeepL.ViewModels.Dialogs;
using DeepL.ViewModels.Dialogs.Display;
using DeepL.ViewModels.TrayIcon;
using DeepL.Views;
using DeepL.Views.Dialogs;
using DeepL.Views.Helper;
using DeepL.Views.TrayIcon;
using MrMeeseeks.ResXToViewModelGenerator;

namespace DeepL;

/// <summary>
/// The start: creates the composition root on the UI thread, then the views, shows the tray icon
/// and runs until shut down.
/// </summary>
public sealed class App : Application
{
    private CompositionRoot? root;
    private TrayIcon? trayIcon;
    private MainWindow? mainWindow;

    /// <summary>
    /// OnExplicitShutdown keeps the process alive after the last window closes, so closing the main
    /// window leaves only the tray icon; the app ends only on an explicit Shutdown call.
    /// </summary>
    [STAThread]
    public static void Main() => new App { ShutdownMode = ShutdownMode.OnExplicitShutdown }.Run();

    internal IDisplayMessageBox? DisplayMessageBox { get; private set; }

    internal IDisplayProgressDialog? DisplayProgressDialog { get; private set; }

    internal IDisplayChooseFileDialog? DisplayChooseFileDialog { get; private set; }

    internal IDisplaySaveFileDialog? DisplaySaveFileDialog { get; private set; }

    internal IFolderDialogFactory? FolderDialogFactory { get; private set; }

    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        string appDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppConstants.AppName);
        // settings.json is read from the executable's folder, and RouteConfiguration.Load throws
        // out of this constructor when the file is missing or holds no JSON object.
        root = new CompositionRoot(appDataDirectory, e.Args, Path.Combine(AppContext.BaseDirectory, "settings.json"));
        // Measured once at startup from the primary screen; later screen changes are not picked up
        // here.
        root.ResolutionOwner.ScreenSize.Value = new(SystemParameters.PrimaryScreenWidth, SystemParameters.PrimaryScreenHeight);

        ICurrentActiveWindow currentActiveWindow = new CurrentActiveWindow();
        DisplayMessageBox = new DisplayMessageBox(
            (viewModel, owner) => new MessageBoxView(viewModel, owner),
            (titleAndMessage, buttons) => new MessageBoxViewModel(titleAndMessage, buttons),
            buttonInfo => new MessageBoxButtonViewModel(buttonInfo),
            currentActiveWindow);
        // The texts come from the DeepL.Texts resources embedded in this assembly.
        ICurrentTextsViewModel currentTextsViewModel = new CurrentTextsViewModel(new ResourceManager("DeepL.Texts", typeof(App).Assembly));
        DisplayProgressDialog = new DisplayProgressDialog(
            (owner, message, cancelCallback, showCancelButton) => new ProgressDialog(owner, message, cancelCallback, showCancelButton, currentTextsViewModel),
            currentActiveWindow);
        DisplayChooseFileDialog = new DisplayChooseFileDialog();
        DisplaySaveFileDialog = new DisplaySaveFileDialog();
        FolderDialogFactory = new FolderDialogFactory();

        // OpenMainWindow runs each time the tray command executes.
        var trayIconViewModel = new TrayIconViewModel(OpenMainWindow);
        trayIcon = new TrayIcon(root.UiThemingViewModel, root.MainScheduler, trayIconViewModel, () => new TrayIconPopupContent(trayIconViewModel));
        trayIcon.Show();
    }

    private void OpenMainWindow()
    {
        // Keeps at most one main window; a second command reuses the open one.
        if (mainWindow is null)
        {
            mainWindow = new MainWindow(root!);
            // Clearing the field when the window closes lets the next command build a fresh
            // window, because a closed WPF window can't be shown again.
            mainWindow.Closed += (_, _) => mainWindow = null;
            // Setting Application.MainWindow gives CurrentActiveWindow a fallback owner when no
            // window is active.
            MainWindow = mainWindow;
        }
        mainWindow.Show();
        // Activate brings an already open window to the front.
        mainWindow.Activate();
    }

    protected override void OnExit(ExitEventArgs e)
    {
        // Disposed in reverse order of creation: the tray icon, which uses the root's theming and
        // scheduler, goes before the root.
        trayIcon?.Dispose();
        root?.Dispose();
        base.OnExit(e);
    }
}
