/*
 * Variant A returns false for ShowNewIcons, and Dna3198Chooser creates it in CreateA.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna3198A : IDna3198
    {
        public bool ShowNewIcons => false;
    }
}
