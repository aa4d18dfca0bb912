/*
 * Wraps a dynamic experiment chooser so that consumers can only subscribe to its variant changes
 * and never reach the chooser itself.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.DI;

namespace DeepL.ViewModels.Experiments;

[Obsolete("Should not be used. Temporary deactivated for SRM investigation.")]
internal class DynamicExperiment<T> : IDynamicExperiment<T>
    where T : class
{
    /// <summary>
    /// Set once by the internal constructor; the class uses it only to forward its change stream.
    /// </summary>
    private readonly AbDynamicExperimentationChooserBase<T> chooser;

    public IObservable<T> ObserveExperimentChanges => chooser.ObserveExperimentChanges;

    internal DynamicExperiment(AbDynamicExperimentationChooserBase<T> chooser)
    {
        this.chooser = chooser;
    }
}
