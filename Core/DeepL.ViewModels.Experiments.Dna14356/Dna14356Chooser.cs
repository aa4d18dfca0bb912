/*
 * Defines two variants of one setting, with feature-usage history sending off in A and on in B,
 * and a chooser that gives its base class a factory for each variant plus the experiment name.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments.Dna14356
{
    /// <summary>
    /// The variants differ only in this flag, so either one can be used wherever IDna14356 is
    /// expected.
    /// </summary>
    public interface IDna14356
    {
        bool SendFeatureUsageHistory { get; }
    }

    public class Dna14356A : IDna14356
    {
        public bool SendFeatureUsageHistory => false;
    }

    public class Dna14356B : IDna14356
    {
        public bool SendFeatureUsageHistory => true;
    }

    public class Dna14356Chooser : AbStaticExperimentationChooserBase<IDna14356>
    {
        public override string Name => "DNA-14356";

        public Dna14356Chooser(IAbFlagSystem flagSystem, ILogger logger)
            : base(flagSystem, logger)
        {
        }

        protected override IDna14356 CreateA() => new Dna14356A();

        protected override IDna14356 CreateB() => new Dna14356B();
    }
}
