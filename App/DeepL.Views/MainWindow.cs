using System.Windows;
using DeepL.DI;
using DeepL.Models.OptionsHandling;
using DeepL.Utilities.Constants;

namespace DeepL.Views;

/// <summary>
/// The plain main window: it holds nothing, reports its size to the statistics and keeps its
/// state in the user settings when it closes.
/// </summary>
internal sealed class MainWindow : Window
{
    public MainWindow(CompositionRoot root)
    {
        Title = AppConstants.AppName;
        Width = 1050;
        Height = 680;
        WindowState = root.WindowConfigurationHandlingProxy.IsMaximized ? WindowState.Maximized : WindowState.Normal;
        SizeChanged += (_, _) => root.ResolutionOwner.WindowSize.Value = new(ActualWidth, ActualHeight);
        Closing += (_, _) => root.WindowConfiguration.LastWindowState = WindowState switch
        {
            WindowState.Minimized => MainWindowState.Minimized,
            WindowState.Maximized => MainWindowState.Maximized,
            _ => MainWindowState.Normal
        };
    }
}
