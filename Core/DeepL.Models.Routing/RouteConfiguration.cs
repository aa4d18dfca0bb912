using Newtonsoft.Json;

namespace DeepL.Models.Routing;

public interface IRouteConfiguration
{
    string AbExperimentationUrl { get; }

    string StatisticsUrl { get; }
}

/// <summary>
/// The service addresses, read from the settings file that ships with the program.
/// </summary>
public sealed class RouteConfiguration : IRouteConfiguration
{
    public string AbExperimentationUrl { get; set; } = "";

    public string StatisticsUrl { get; set; } = "";

    public static RouteConfiguration Load(string settingsFile) =>
        JsonConvert.DeserializeObject<RouteConfiguration>(File.ReadAllText(settingsFile))
        ?? throw new InvalidDataException($"No settings in {settingsFile}");
}
