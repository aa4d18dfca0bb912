/*
 * Binds the IDna3000 window-size variants to the A/B flag system. It names the experiment,
 * forwards the flag system and logger to the base chooser, and builds variant A or B on request.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna3000Chooser : AbStaticExperimentationChooserBase<IDna3000>
    {
        public override string Name => "DNA-3000";

        public Dna3000Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna3000 CreateA() => new Dna3000A();
        protected override IDna3000 CreateB() => new Dna3000B();
    }
}
