/*
 * Sets up the PT-870 A/B experiment, whose two variants differ only in which tooling service type
 * is used for writing. The chooser gives its base class a name and one factory per variant, plus
 * the flag system and logger.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Models.Tooling;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments.Pt870;

public interface IPt870
{
    ToolingServiceType WriteServiceType { get; }
}

public class Pt870A : IPt870
{
    public ToolingServiceType WriteServiceType => ToolingServiceType.real;
}

public class Pt870B : IPt870
{
    public ToolingServiceType WriteServiceType => ToolingServiceType.write;
}

public class Pt870ExperimentChooser : AbStaticExperimentationChooserBase<IPt870>
{
    public override string Name => "PT-870";

    public Pt870ExperimentChooser(IAbFlagSystem flagSystem, ILogger logger) : base(flagSystem, logger)
    {
    }

    /// <summary>
    /// Variant A maps writing to the real service type; variant B, below, maps it to the write
    /// type.
    /// </summary>
    protected override IPt870 CreateA() => new Pt870A();

    protected override IPt870 CreateB() => new Pt870B();
}
