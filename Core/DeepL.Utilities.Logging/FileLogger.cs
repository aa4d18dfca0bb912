using System.Globalization;
using System.Text.RegularExpressions;
using Sentry;

namespace DeepL.Utilities.Logging;

/// <summary>
/// Appends each rendered message as one line to a log file; errors are also reported to Sentry,
/// which does nothing while it is not initialised.
/// </summary>
public sealed partial class FileLogger : ILogger
{
    private readonly string logFile;
    private readonly object syncRoot = new();

    public FileLogger(string logFile) => this.logFile = logFile;

    public void Info(string messageTemplate, params object?[] arguments) => Write("INF", messageTemplate, arguments);

    public void Warning(string messageTemplate, params object?[] arguments) => Write("WRN", messageTemplate, arguments);

    public void Error(string messageTemplate, params object?[] arguments)
    {
        string message = Write("ERR", messageTemplate, arguments);
        if (arguments.OfType<Exception>().FirstOrDefault() is { } exception)
        {
            SentrySdk.CaptureException(exception, scope => scope.SetExtra("message", message));
        }
        else
        {
            SentrySdk.CaptureMessage(message, SentryLevel.Error);
        }
    }

    /// <summary>
    /// Each placeholder takes the next argument in order, whatever its name.
    /// </summary>
    private static string Render(string messageTemplate, object?[] arguments)
    {
        int index = 0;
        return Placeholder().Replace(messageTemplate,
            match => index < arguments.Length ? Convert.ToString(arguments[index++], CultureInfo.InvariantCulture) ?? "null" : match.Value);
    }

    private string Write(string level, string messageTemplate, object?[] arguments)
    {
        string message = Render(messageTemplate, arguments);
        lock (syncRoot)
        {
            File.AppendAllText(logFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {message}{Environment.NewLine}");
        }
        return message;
    }

    [GeneratedRegex(@"\{[^{}]+\}")]
    private static partial Regex Placeholder();
}
