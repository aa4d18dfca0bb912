/*
 * Pairs the IDna2839 variants, which come from the nested Dna2839 namespace imported above, with
 * the A/B flag system. The base chooser receives the flag system and logger, and CreateA or
 * CreateB builds the chosen variant.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;
using DeepL.ViewModels.Experiments.Dna2839;

namespace DeepL.ViewModels.Experiments
{
    public class Dna2839Chooser : AbStaticExperimentationChooserBase<IDna2839>
    {
        public override string Name => "DNA-2839";

        public Dna2839Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger)
            : base(
                flagSystem,
                logger)
        {
        }

        protected override IDna2839 CreateA() => new Dna2839A();
        protected override IDna2839 CreateB() => new Dna2839B();
    }
}
