// Stand-in for the Windows toast platform: a toast is written to the log instead of shown, and
// Activate stands for the user's click on it.
using System.Reactive.Subjects;
using DeepL.Utilities.Logging;

namespace DeepL.Utilities.WindowsToast;

public sealed class LoggingToastPlatform(ILogger logger) : IWindowsToastActivationObserver
{
    private readonly Subject<ActivationInfo> activations = new();

    public IObservable<ActivationInfo> ObserveActivations => activations;

    public IWindowsToastBuilder CreateBuilder() => new Builder(logger);

    public void Activate(string conversationId, string actionId) => activations.OnNext(new(conversationId, actionId));

    private sealed class Builder(ILogger logger) : IWindowsToastBuilder
    {
        private readonly List<string> lines = [];

        public IWindowsToastBuilder WithText(string text)
        {
            lines.Add(text);
            return this;
        }

        public IWindowsToastBuilder WithButton(string text, string actionId)
        {
            if (!string.IsNullOrEmpty(text))
            {
                lines.Add($"[{text}] ({actionId})");
            }
            return this;
        }

        public Guid Show()
        {
            Guid conversationId = Guid.NewGuid();
            logger.Info("Toast {ConversationId}: {Content}", conversationId, string.Join(" ", lines));
            return conversationId;
        }
    }
}
