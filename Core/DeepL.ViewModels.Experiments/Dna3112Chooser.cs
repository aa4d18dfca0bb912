/*
 * Binds the IDna3112 variants to the A/B flag system. It names the experiment, passes the flag
 * system and logger to the inherited chooser, and supplies two stateless variant factories.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna3112Chooser : AbStaticExperimentationChooserBase<IDna3112>
    {
        public override string Name => "DNA-3112";

        public Dna3112Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna3112 CreateA() => new Dna3112A();
        protected override IDna3112 CreateB() => new Dna3112B();
    }
}
