/*
 * Variant B returns true for ShowPdfExtension, and Dna3049Chooser creates it in CreateB.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna3049B : IDna3049
    {
        public bool ShowPdfExtension => true;
    }
}
