/*
 * Connects the IDna2578 variants to the A/B flag system. It names the experiment and forwards the
 * flag system and logger to the base chooser. CreateA and CreateB each return a new stateless
 * variant.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna2578Chooser : AbStaticExperimentationChooserBase<IDna2578>
    {
        public override string Name => "DNA-2578";

        public Dna2578Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna2578 CreateA() => new Dna2578A();
        protected override IDna2578 CreateB() => new Dna2578B();
    }
}
