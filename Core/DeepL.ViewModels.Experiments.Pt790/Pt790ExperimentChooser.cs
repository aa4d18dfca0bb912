/*
 * Sets up the PT-790 A/B experiment, whose two variants differ only in whether the contextual
 * popup remembers its last used page. The chooser gives its base class a name and one factory per
 * variant, plus the flag system and logger.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments.Pt790;

public interface IPt790
{
    bool RememberLastUsedContextualPopupPage { get; }
}

public class Pt790A : IPt790
{
    public bool RememberLastUsedContextualPopupPage => false;
}

public class Pt790B : IPt790
{
    public bool RememberLastUsedContextualPopupPage => true;
}

public class Pt790ExperimentChooser : AbStaticExperimentationChooserBase<IPt790>
{
    public override string Name => "PT-790";

    public Pt790ExperimentChooser(IAbFlagSystem flagSystem, ILogger logger) : base(flagSystem, logger)
    {
    }

    /// <summary>
    /// Variant A turns remembering off; variant B, below, turns it on.
    /// </summary>
    protected override IPt790 CreateA() => new Pt790A();

    protected override IPt790 CreateB() => new Pt790B();
}
