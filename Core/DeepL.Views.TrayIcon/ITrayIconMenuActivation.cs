namespace DeepL.Views.TrayIcon
{
    /// <summary>
    /// Turns the tray icon's menu off while a handle is held, and tells whether it is on.
    /// </summary>
    public interface ITrayIconMenuActivation : IObserveTrayIconMenuActivation, IDeactivateTrayIconMenu
    {
    }
}
