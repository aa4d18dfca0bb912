/*
 * Connects the IDna3049 variants to the A/B flag system. It names the experiment and hands the
 * flag system and logger to the inherited chooser. CreateA and CreateB each build one variant.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna3049Chooser : AbStaticExperimentationChooserBase<IDna3049>
    {
        public override string Name => "DNA-3049";

        public Dna3049Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna3049 CreateA() => new Dna3049A();
        protected override IDna3049 CreateB() => new Dna3049B();
    }
}
