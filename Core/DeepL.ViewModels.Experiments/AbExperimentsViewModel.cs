using System.Diagnostics.CodeAnalysis;
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.ABExperimentation;
using DeepL.Utilities.DI;

namespace DeepL.ViewModels.Experiments;

[Component(Lifetime.Singleton, ignoreUiChecks: true)]
[SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "Method might need state in the future")]
internal sealed class AbExperimentsViewModel : IAbExperimentsViewModel, IAbFlagSystem, IContainerInstance
{
    public required IAbManageExperiments AbManageExperiments { get; init; }

    /// <summary>
    /// Get the current variants of the experiments as a string in the format "ExperimentId.ExperimentName.VariationValue.Breakout"
    /// that can be passed to the marketing page in a query string.<br/>
    /// Only experiments with a valid ID are included, ordered by ID.
    /// </summary>
    /// <returns>A list of ExperimentId.ExperimentName.VariationValue.Breakout separated by underscores.</returns>
    public string ExperimentsStringForWeb
    {
        get
        {
            // Only the Experiment type is sent; negative IDs are dropped, and sorting by ID keeps
            // the text stable for the same assignments, e.g. "3.Foo.2.x_7.Bar.1.y".
            var combinedExperiments = AbManageExperiments.ExperimentsInApp
                .Where(e => e.Type == AbExperimentType.Experiment)
                .Where(e => e.Id >= 0) // Only consider experiments with a valid ID
                .OrderBy(e => e.Id)
                .Select(experiment => $"{experiment.Id}.{experiment.Name}.{ToInt(experiment.Variant)}.{experiment.Breakout}");
            // An empty sequence joins to an empty string, so a user with no qualifying experiments
            // sends no variant text at all.
            return string.Join("_", combinedExperiments);
        }
    }

    /// <summary>
    /// Name matching ignores case; with no match this returns default(AbVariant), and with
    /// duplicate names the first in ExperimentsInApp order wins.
    /// </summary>
    public AbVariant DetermineExperimentVariant(string experimentName) =>
        AbManageExperiments.ExperimentsInApp
            .Where(ex => ex.Name.Equals(experimentName, StringComparison.InvariantCultureIgnoreCase))
            .Select(ex => ex.Variant)
            .FirstOrDefault();

    public bool IsExperimentActive(string experimentName) => DetermineExperimentVariant(experimentName) is AbVariant.Treatment;

    /// <summary>
    /// Any variant other than Treatment, including the default value, is reported as 1, the same as
    /// Control.
    /// </summary>
    private int ToInt(AbVariant abVariant) => abVariant switch
    {
        AbVariant.Control => 1,
        AbVariant.Treatment => 2,
        _ => 1
    };
}
