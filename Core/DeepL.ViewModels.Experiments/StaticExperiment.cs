/*
 * Wraps an experiment-chosen value: the chooser's Create result is taken once at construction and
 * then returned unchanged by Value.
 */
using System.Diagnostics.CodeAnalysis;
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.DI;

namespace DeepL.ViewModels.Experiments;

[SuppressMessage("Roslynator", "RCS1102:Make class static", Justification = "DI")]
[Component(ignoreUiChecks: true)]
[AutoConstructed<IStaticExperiment<object>>]
internal class StaticExperiment<T> : IStaticExperiment<T> where T : class
{
    public T Value { get; }

    /// <summary>
    /// Create runs only here, once per instance, so later reads of Value never call the chooser
    /// again.
    /// </summary>
    internal StaticExperiment(AbStaticExperimentationChooserBase<T> chooser) { Value = chooser.Create(); }
}
