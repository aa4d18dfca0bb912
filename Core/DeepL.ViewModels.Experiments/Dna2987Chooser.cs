/*
 * Connects the IDna2987 variants to the A/B flag system. The chooser names the experiment, gives
 * the flag system and logger to the inherited chooser, and offers a factory for each variant.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna2987Chooser : AbStaticExperimentationChooserBase<IDna2987>
    {
        public override string Name => "DNA-2987";

        public Dna2987Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna2987 CreateA() => new Dna2987A();
        protected override IDna2987 CreateB() => new Dna2987B();
    }
}
