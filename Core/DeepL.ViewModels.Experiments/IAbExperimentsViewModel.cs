using DeepL.Utilities.ABExperimentation;

namespace DeepL.ViewModels.Experiments;

public interface IAbExperimentsViewModel
{
    /// <summary>
    /// Get the current variants of the experiments as a string in the format "ExperimentId.ExperimentName.VariationValue.Breakout"
    /// that can be passed to the marketing page in a query string.<br/>
    /// Only experiments with a valid ID are included, ordered by ID.
    /// </summary>
    /// <returns>A list of ExperimentId.ExperimentName.VariationValue.Breakout separated by underscores.</returns>
    public string ExperimentsStringForWeb { get; }

    /// <summary>
    /// Returns the default AbVariant when no experiment has this name, compared ignoring case.
    /// </summary>
    public AbVariant DetermineExperimentVariant(string experimentName);

    /// <summary>
    /// True only when the variant is Treatment; unknown names give false.
    /// </summary>
    public bool IsExperimentActive(string experimentName);
}
