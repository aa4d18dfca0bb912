/*
 * Variant A returns false for ShowUpgradeOptionInMenu, and Dna3112Chooser creates it in CreateA.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna3112A : IDna3112
    {
        public bool ShowUpgradeOptionInMenu => false;
    }
}
