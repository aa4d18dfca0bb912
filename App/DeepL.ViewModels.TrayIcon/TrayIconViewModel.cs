/*
 * Exposes a command for the tray popup that runs the given open-window action and then pushes one
 * signal, which subscribers use to close the popup.
 */
using System.Reactive;
using System.Reactive.Subjects;
using System.Windows.Input;
using DeepL.ViewModels.Helper;

namespace DeepL.ViewModels.TrayIcon;

public interface ITrayIconViewModel
{
    ICommand OpenMainWindowCommand { get; }

    IObservable<Unit> ObserveClosePopupSignals { get; }
}

public interface IDisplayTrayIcon
{
    void Show();

    void Hide();
}

/// <summary>
/// Its command opens the main window and signals the tray popup to close.
/// </summary>
internal sealed class TrayIconViewModel : ITrayIconViewModel
{
    /// <summary>
    /// A Subject delivers only values pushed after a subscription, so the popup has to subscribe
    /// before the command runs to see the signal.
    /// </summary>
    private readonly Subject<Unit> closePopupSignals = new();

    public TrayIconViewModel(Action openMainWindow) =>
        OpenMainWindowCommand = new SimpleCommand(() =>
        {
            openMainWindow();
            // Sent only after the open action returns, so if opening throws, no close signal goes
            // out.
            closePopupSignals.OnNext(Unit.Default);
        });

    public ICommand OpenMainWindowCommand { get; }

    public IObservable<Unit> ObserveClosePopupSignals => closePopupSignals;
}
