/*
 * Wires the IDna3009 variants into the A/B flag system. The chooser gives the experiment a Name,
 * passes the flag system and logger to its base, and returns a new variant from each factory.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna3009Chooser : AbStaticExperimentationChooserBase<IDna3009>
    {
        public override string Name => "DNA-3009";

        public Dna3009Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna3009 CreateA() => new Dna3009A();
        protected override IDna3009 CreateB() => new Dna3009B();
    }
}
