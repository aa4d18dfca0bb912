/*
 * Variant B returns true for ShowWhatsNewMenu, and Dna2987Chooser creates it in CreateB.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna2987B : IDna2987
    {
        public bool ShowWhatsNewMenu => true;
    }
}
