/*
 * Variant A returns false for ShowPdfTranslationOptions, and Dna3009Chooser creates it in CreateA.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna3009A : IDna3009
    {
        public bool ShowPdfTranslationOptions => false;
    }
}
