/*
 * Wires the IDna3122 timeout variants into the A/B flag system. The chooser names the experiment,
 * gives the flag system and logger to its base, and creates variant A or B on request.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna3122Chooser : AbStaticExperimentationChooserBase<IDna3122>
    {
        public override string Name => "DNA-3122";

        public Dna3122Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna3122 CreateA() => new Dna3122A();
        protected override IDna3122 CreateB() => new Dna3122B();
    }
}
