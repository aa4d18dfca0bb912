/*
 * Sets each Sentry event's user id to the stored instance id, leaving the event's user untouched
 * when that id is Guid.Empty.
 */
using DeepL.Utilities.Sentry.Logging;
using Sentry;

namespace DeepL.Models.InstanceId;

internal class InstanceIdSentryEventEnricher(IInstanceIdRepository repository): ISentryEventEnricher {

    public SentryEvent Enrich(SentryEvent sentryEvent) {
        Guid instanceId = repository.Id;
        if (instanceId != Guid.Empty) {
            sentryEvent.User = new SentryUser {
                Id = instanceId.ToString()
            };
        }
        return sentryEvent;
    }
}
