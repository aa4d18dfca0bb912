/*
 * Variant B returns true for ShowNewUpdateDialog. Like A it is internal, and Dna3400Chooser
 * constructs it in CreateB.
 */
namespace DeepL.ViewModels.Experiments
{
    class Dna3400B : IDna3400
    {
        public bool ShowNewUpdateDialog => true;
    }
}
