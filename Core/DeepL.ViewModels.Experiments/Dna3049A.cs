/*
 * Variant A returns false for ShowPdfExtension, and Dna3049Chooser creates it in CreateA.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna3049A : IDna3049
    {
        public bool ShowPdfExtension => false;
    }
}
