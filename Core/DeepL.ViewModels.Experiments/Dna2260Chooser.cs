/*
 * Binds the IDna2260 variants to the A/B flag system. The chooser gives the experiment a Name,
 * passes the flag system and logger to the inherited chooser, and supplies one factory per
 * variant.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna2260Chooser : AbStaticExperimentationChooserBase<IDna2260>
    {
        public override string Name => "DNA-2260";

        public Dna2260Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna2260 CreateA() => new Dna2260A();
        protected override IDna2260 CreateB() => new Dna2260B();
    }
}
