/*
 * Variant A returns false for ShowUpgradeText, and Dna2260Chooser creates it in CreateA.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna2260A : IDna2260
    {
        public bool ShowUpgradeText => false;
    }
}
