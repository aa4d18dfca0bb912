/*
 * Enrichment and JSON serialization happen on the caller's thread, so the posted payload reflects
 * the statistic at the moment of the call. Only the HTTP post runs on the thread pool, and the
 * method returns without waiting for it.
 */
using System.Text;
using DeepL.Models.Routing;
using DeepL.Utilities.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DeepL.Models.Statistics;

/// <summary>
/// Runs every enricher on the statistic when it is handed over, then posts it as JSON to the
/// statistics address in the background; a failure is logged.
/// </summary>
internal sealed class StatisticSender(IReadOnlyList<IStatisticEnricher> enrichers, HttpClient httpClient, string statisticsUrl, ILogger logger)
    : IStatisticSender
{
    public void SendStatisticInBackground(Statistic statistic)
    {
        foreach (IStatisticEnricher enricher in enrichers)
        {
            enricher.Enrich(statistic);
        }
        // StringEnumConverter writes enums by name, so a theme is sent as "Dark" instead of its
        // number.
        string json = JsonConvert.SerializeObject(statistic, new StringEnumConverter());
        // The task is discarded; every exception is caught inside it, so none goes unobserved.
        _ = Task.Run(async () =>
        {
            try
            {
                using HttpResponseMessage response = await httpClient.PostAsync(statisticsUrl, new StringContent(json, Encoding.UTF8, "application/json"));
                // A non-success status throws HttpRequestException, so it is logged the same way
                // as a network failure.
                response.EnsureSuccessStatusCode();
            }
            catch (Exception exception)
            {
                logger.Warning("Could not send statistic {Type}: {Exception}", statistic.GetType().Name, exception.Message);
            }
        });
    }
}

internal sealed class StatisticSenderFactory(IReadOnlyList<IStatisticEnricher> enrichers, IRouteConfiguration routeConfiguration, ILogger logger)
    : IStatisticSenderFactory
{
    /// <summary>
    /// Each call creates a sender with its own new HttpClient.
    /// </summary>
    public IStatisticSender Create() => new StatisticSender(enrichers, new HttpClient(), routeConfiguration.StatisticsUrl, logger);
}
