/*
 * Variant A returns false for IsShowShortcutOnboardingPage, and Dna2838Chooser creates it in
 * CreateA.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna2838A : IDna2838
    {
        public bool IsShowShortcutOnboardingPage => false;
    }
}
