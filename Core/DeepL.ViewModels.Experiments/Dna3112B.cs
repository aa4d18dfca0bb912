/*
 * Variant B returns true for ShowUpgradeOptionInMenu, and Dna3112Chooser creates it in CreateB.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna3112B : IDna3112
    {
        public bool ShowUpgradeOptionInMenu => true;
    }
}
