/*
 * Variant B returns true for ShowNewIcons, and Dna3198Chooser creates it in CreateB.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna3198B : IDna3198
    {
        public bool ShowNewIcons => true;
    }
}
