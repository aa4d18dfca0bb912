using Sentry;

namespace DeepL.Utilities.Sentry.Logging;

/// <summary>
/// Adds information to every event before it is sent to Sentry.
/// </summary>
public interface ISentryEventEnricher
{
    SentryEvent Enrich(SentryEvent sentryEvent);
}
