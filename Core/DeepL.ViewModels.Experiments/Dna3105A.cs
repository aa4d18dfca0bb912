/*
 * Variant A returns false for ShowSelectionOfFormalityAndGlossary, and Dna3105Chooser creates it
 * in CreateA.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna3105A : IDna3105
    {
        public bool ShowSelectionOfFormalityAndGlossary => false;
    }
}
