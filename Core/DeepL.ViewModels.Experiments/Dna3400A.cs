/*
 * Variant A returns false for ShowNewUpdateDialog. Because the class is internal, it is
 * constructed inside this assembly, here by Dna3400Chooser.
 */
namespace DeepL.ViewModels.Experiments
{
    class Dna3400A:IDna3400
    {
        public bool ShowNewUpdateDialog => false;
    }
}
