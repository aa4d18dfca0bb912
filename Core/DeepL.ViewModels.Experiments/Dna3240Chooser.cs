/*
 * Ties the IDna3240 variants to the A/B flag system. The chooser names the experiment, passes the
 * flag system and logger to its base, and builds a new variant in each factory.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna3240Chooser : AbStaticExperimentationChooserBase<IDna3240>
    {
        public override string Name => "DNA-3240";

        public Dna3240Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna3240 CreateA() => new Dna3240A();
        protected override IDna3240 CreateB() => new Dna3240B();
    }
}
