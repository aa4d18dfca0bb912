namespace DeepL.Utilities.Logging;

/// <summary>
/// Writes messages whose template names its arguments in braces, e.g. "Could not load {Type}".
/// </summary>
public interface ILogger
{
    void Info(string messageTemplate, params object?[] arguments);

    void Warning(string messageTemplate, params object?[] arguments);

    void Error(string messageTemplate, params object?[] arguments);
}
