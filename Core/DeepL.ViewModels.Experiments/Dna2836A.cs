/*
 * Variant A returns false for HideMainWindowDuringScreenCapture, and Dna2836Chooser creates it in
 * CreateA.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna2836A : IDna2836
    {
        public bool HideMainWindowDuringScreenCapture => false;
    }
}
