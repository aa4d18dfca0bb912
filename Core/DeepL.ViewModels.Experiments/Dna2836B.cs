/*
 * Variant B returns true for HideMainWindowDuringScreenCapture, and Dna2836Chooser creates it in
 * CreateB.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna2836B : IDna2836
    {
        public bool HideMainWindowDuringScreenCapture => true;
    }
}
