/*
 * Binds the internal IDna3400 variants to the A/B flag system, exposing them through the public
 * interface. It names the experiment, forwards the flag system and logger, and creates either
 * variant.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna3400Chooser : AbStaticExperimentationChooserBase<IDna3400>
    {
        public override string Name => "DNA-3400";

        public Dna3400Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna3400 CreateA() => new Dna3400A();
        protected override IDna3400 CreateB() => new Dna3400B();
    }
}
