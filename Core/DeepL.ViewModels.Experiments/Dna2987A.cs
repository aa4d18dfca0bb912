/*
 * Variant A returns false for ShowWhatsNewMenu, and Dna2987Chooser creates it in CreateA.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna2987A : IDna2987
    {
        public bool ShowWhatsNewMenu => false;
    }
}
