/*
 * Variant B returns true for IsShowShortcutOnboardingPage, and Dna2838Chooser creates it in
 * CreateB.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna2838B : IDna2838
    {
        public bool IsShowShortcutOnboardingPage => true;
    }
}
