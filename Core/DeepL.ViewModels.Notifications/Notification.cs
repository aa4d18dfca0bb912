/*
 * Describes an in-app message with an optional hyperlink label and command. It stays visible for
 * Lifetime, three seconds unless changed after construction.
 */
using System.Windows.Input;
using DeepL.ViewModels.Helper;

namespace DeepL.ViewModels.Notifications;

public class Notification : ViewModelMessage
{
    public string Text { get; }
    public string HyperlinkText { get; }
    public ICommand HyperlinkCommand { get; }

    /// <summary>
    /// Text-only form: empty label and SimpleCommand.Empty, so the hyperlink command is never null.
    /// </summary>
    public Notification(string text) : this(text, string.Empty, SimpleCommand.Empty) { }

    public TimeSpan Lifetime { get; set; } = TimeSpan.FromSeconds(3);

    public Notification(string text, string hyperlinkText, ICommand hyperlinkCommand)
    {
        Text = text;
        HyperlinkCommand = hyperlinkCommand;
        HyperlinkText = hyperlinkText;
    }
}
