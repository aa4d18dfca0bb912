namespace DeepL.Utilities.WindowsToast;

public interface IWindowsToastBuilder
{
    IWindowsToastBuilder WithText(string text);

    /// <summary>
    /// A button with empty text is left out.
    /// </summary>
    IWindowsToastBuilder WithButton(string text, string actionId);

    /// <summary>
    /// Shows the toast and returns the id that its activations carry.
    /// </summary>
    Guid Show();
}

public interface IWindowsToastActivationObserver
{
    IObservable<ActivationInfo> ObserveActivations { get; }
}

/// <summary>
/// A click on a toast; the action id is empty for a click on the body.
/// </summary>
public sealed record ActivationInfo(string ConversationId, string ActionId);
