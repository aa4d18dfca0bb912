/*
 * Subclasses supply the experiment name and the two implementations. Create asks the flag system
 * for the variant by that name, builds the matching implementation and logs the choice with its
 * concrete type.
 */
using DeepL.Utilities.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.Models.ABExperimentation;

/// <summary>
/// Chooses a variant once: B for an experiment in Treatment, A for anything else.
/// </summary>
public abstract class AbStaticExperimentationChooserBase<T> where T : class
{
    private readonly IAbFlagSystem flagSystem;
    private readonly ILogger logger;

    protected AbStaticExperimentationChooserBase(IAbFlagSystem flagSystem, ILogger logger)
    {
        this.flagSystem = flagSystem;
        this.logger = logger;
    }

    public abstract string Name { get; }

    protected abstract T CreateA();

    protected abstract T CreateB();

    public T Create()
    {
        AbVariant variant = flagSystem.DetermineExperimentVariant(Name);
        // Every variant other than Treatment builds A.
        T chosen = variant == AbVariant.Treatment ? CreateB() : CreateA();
        logger.Info("Experiment {Name} has variant {Variant}, chose {Type}", Name, variant, chosen.GetType().Name);
        return chosen;
    }
}
