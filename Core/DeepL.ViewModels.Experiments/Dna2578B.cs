/*
 * Variant B returns true for ShowNewTryProMenuItem, and Dna2578Chooser creates it in CreateB.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna2578B : IDna2578
    {
        public bool ShowNewTryProMenuItem => true;
    }
}
