/*
 * Ties the IDna2995 variants to the A/B flag system. The experiment Name and two stateless variant
 * factories are supplied here; the flag system and logger pass straight through to the base
 * chooser.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna2995Chooser : AbStaticExperimentationChooserBase<IDna2995>
    {
        public override string Name => "DNA-2995";

        public Dna2995Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna2995 CreateA() => new Dna2995A();
        protected override IDna2995 CreateB() => new Dna2995B();
    }
}
