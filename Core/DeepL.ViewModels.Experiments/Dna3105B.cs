/*
 * Variant B returns true for ShowSelectionOfFormalityAndGlossary, and Dna3105Chooser creates it in
 * CreateB.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna3105B : IDna3105
    {
        public bool ShowSelectionOfFormalityAndGlossary => true;
    }
}
