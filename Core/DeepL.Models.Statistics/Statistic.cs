/*
 * The common shape of every statistic, with the enricher, sender and sender-factory contracts.
 * Enrichers fill in the client information and the experiments in place, and senders send the
 * result.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Geometry;

namespace DeepL.Models.Statistics;

/// <summary>
/// A usage record; the enrichers fill in its client information and experiments before it is
/// sent.
/// </summary>
public abstract class Statistic
{
    /// <summary>
    /// True by default.
    /// </summary>
    public bool ShouldBeSent { get; set; } = true;

    public ClientInformation ClientInformation { get; } = new();

    /// <summary>
    /// Empty until an enricher fills it.
    /// </summary>
    public IReadOnlyList<AbExperimentInformation> ActiveExperiments { get; set; } = [];
}

public sealed class ClientInformation
{
    public double AccessibilityTextScalingFactor { get; set; }

    public ResolutionInformation ResolutionInformation { get; } = new();

    public UserUiTheme UiTheme { get; set; }
}

public sealed class ResolutionInformation
{
    public Size ScreenInfo { get; set; } = Size.Empty;

    /// <summary>
    /// Stays Size.Empty until an enricher sets it.
    /// </summary>
    public Size WindowInfo { get; set; } = Size.Empty;
}

public enum UserUiTheme
{
    Default,
    Light,
    Dark
}

public interface IStatisticEnricher
{
    void Enrich(Statistic statistic);
}

public interface IStatisticSender
{
    void SendStatisticInBackground(Statistic statistic);
}

public interface IStatisticSenderFactory
{
    IStatisticSender Create();
}
