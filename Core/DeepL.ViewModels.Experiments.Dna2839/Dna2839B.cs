/*
 * Variant B returns true for ShowQuickyOnboardingOnlyWhenVisible, and Dna2839Chooser builds it in
 * CreateB.
 */
namespace DeepL.ViewModels.Experiments.Dna2839
{
    public class Dna2839B : IDna2839
    {
        public bool ShowQuickyOnboardingOnlyWhenVisible => true;
    }
}
