/*
 * Connects the IDna3198 variants to the A/B flag system. It supplies the experiment Name and one
 * factory per variant, and forwards the flag system and logger to the base chooser.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna3198Chooser : AbStaticExperimentationChooserBase<IDna3198>
    {
        public override string Name => "DNA-3198";

        public Dna3198Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna3198 CreateA() => new Dna3198A();
        protected override IDna3198 CreateB() => new Dna3198B();
    }
}
