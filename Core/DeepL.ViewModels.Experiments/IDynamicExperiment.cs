using DeepL.Utilities.DI;

namespace DeepL.ViewModels.Experiments;

/// <summary>
/// This is the public interface to actually get the results or subscribe to updates of the experiment.
///
/// Users should typically want this one.
/// </summary>
/// <typeparam name="T">Whichever type of desired result you're expecting from this experiment</typeparam>
[Obsolete("Should not be used. Temporary deactivated for SRM investigation.")]
public interface IDynamicExperiment<out T> : IContainerInstance
    where T : class
{
    /// <summary>
    /// Emits the chosen variant of the experiment; the out variance lets an experiment over a
    /// derived type be used as one over its base type.
    /// </summary>
    IObservable<T> ObserveExperimentChanges { get; }
}
