/*
 * Variant A returns false for ShowQuickyOnboardingOnlyWhenVisible, and Dna2839Chooser builds it in
 * CreateA.
 */
namespace DeepL.ViewModels.Experiments.Dna2839
{
    public class Dna2839A : IDna2839
    {
        public bool ShowQuickyOnboardingOnlyWhenVisible => false;
    }
}
