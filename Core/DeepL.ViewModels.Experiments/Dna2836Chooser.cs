/*
 * Wires the IDna2836 variants into the A/B flag system. The chooser supplies the experiment Name
 * and one factory per variant, and passes its flag system and logger unchanged to the inherited
 * chooser.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna2836Chooser : AbStaticExperimentationChooserBase<IDna2836>
    {
        public override string Name => "DNA-2836";

        public Dna2836Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna2836 CreateA() => new Dna2836A();
        protected override IDna2836 CreateB() => new Dna2836B();
    }
}
