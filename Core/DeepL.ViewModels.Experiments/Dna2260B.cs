/*
 * Variant B returns true for ShowUpgradeText, and Dna2260Chooser creates it in CreateB.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna2260B : IDna2260
    {
        public bool ShowUpgradeText => true;
    }
}
