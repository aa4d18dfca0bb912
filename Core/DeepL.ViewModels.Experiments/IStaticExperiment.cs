/*
 * Exposes one read-only Value of class type T, covariant in T.
 */
using DeepL.Utilities.DI;

namespace DeepL.ViewModels.Experiments;

public interface IStaticExperiment<out T> : IContainerInstance where T : class
{
    T Value { get; }
}
