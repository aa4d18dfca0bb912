/*
 * Describes a message shown as a system toast with up to two buttons, each pairing a label with a
 * command. Shorter constructors fill unused buttons with empty text and SimpleCommand.Empty, so
 * the commands are never null unless a caller passes null or sets null through init.
 * SystemNotificationsListener passes both buttons to the toast builder and runs the matching
 * command when one is clicked.
 */
using System.Windows.Input;
using DeepL.ViewModels.Helper;

namespace DeepL.ViewModels.Notifications;

public class SystemNotification : ViewModelMessage
{
    public SystemNotificationType Type { get; }

    public string Text { get; }
    public string PrimaryButtonText { get; init; }
    public string SecondaryButtonText { get; init; }

    public TimeSpan? WithDelay { get; set; }

    public ICommand PrimaryButtonAction { get; init; }
    public ICommand SecondaryButtonAction { get; init; }

    public SystemNotification(SystemNotificationType type, string text)
        : this(type, text, string.Empty, SimpleCommand.Empty, string.Empty, SimpleCommand.Empty) { }

    public SystemNotification(SystemNotificationType type, string text, string primaryButtonText, ICommand primaryButtonAction)
        : this(type, text, primaryButtonText, primaryButtonAction, string.Empty, SimpleCommand.Empty) { }

    public SystemNotification(
        SystemNotificationType type,
        string text,
        string primaryButtonText, ICommand primaryButtonAction,
        string secondaryButtonText, ICommand secondaryButtonAction)
    {
        Type = type;
        Text = text;
        PrimaryButtonText = primaryButtonText;
        SecondaryButtonText = secondaryButtonText;
        PrimaryButtonAction = primaryButtonAction;
        SecondaryButtonAction = secondaryButtonAction;
    }
}

/// <summary>
/// The listener sends the member name, via ToString, as the label of its shown and clicked
/// statistics.
/// </summary>
public enum SystemNotificationType
{
    Unspecified,
    InvoluntaryLogout,
    DownloadFinished,
    DownloadFailed
}
