/*
 * Variant A returns false for ShowNewTryProMenuItem, and Dna2578Chooser creates it in CreateA.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna2578A : IDna2578
    {
        public bool ShowNewTryProMenuItem => false;
    }
}
