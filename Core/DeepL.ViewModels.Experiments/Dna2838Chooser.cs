/*
 * Binds the IDna2838 variants to the A/B flag system. It names the experiment and forwards the
 * flag system and logger to the base chooser. Each factory call returns a new variant instance.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna2838Chooser : AbStaticExperimentationChooserBase<IDna2838>
    {
        public override string Name => "DNA-2838";

        public Dna2838Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna2838 CreateA() => new Dna2838A();
        protected override IDna2838 CreateB() => new Dna2838B();
    }
}
