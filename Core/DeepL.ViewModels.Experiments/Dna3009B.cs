/*
 * Variant B returns true for ShowPdfTranslationOptions, and Dna3009Chooser creates it in CreateB.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna3009B : IDna3009
    {
        public bool ShowPdfTranslationOptions => true;
    }
}
