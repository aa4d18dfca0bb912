/*
 * Ties the IDna3105 variants to the A/B flag system. The chooser supplies the experiment Name and
 * a factory per variant, and forwards its flag system and logger unchanged to the base chooser.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna3105Chooser : AbStaticExperimentationChooserBase<IDna3105>
    {
        public override string Name => "DNA-3105";

        public Dna3105Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna3105 CreateA() => new Dna3105A();
        protected override IDna3105 CreateB() => new Dna3105B();
    }
}
