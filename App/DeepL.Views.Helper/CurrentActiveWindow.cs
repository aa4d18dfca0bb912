using System.Windows;

namespace DeepL.Views.Helper;

public interface ICurrentActiveWindow
{
    /// <summary>
    /// Null when the program shows no window.
    /// </summary>
    Window? GetCurrentActiveWindow();
}

/// <summary>
/// The application's active window, else its main window.
/// </summary>
internal sealed class CurrentActiveWindow : ICurrentActiveWindow
{
    public Window? GetCurrentActiveWindow() =>
        Application.Current.Windows.OfType<Window>().FirstOrDefault(window => window.IsActive) ?? Application.Current.MainWindow;
}
