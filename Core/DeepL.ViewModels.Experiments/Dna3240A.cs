/*
 * Variant A returns false for ShowSavedTranslationsAsTab, and Dna3240Chooser creates it in
 * CreateA.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna3240A : IDna3240
    {
        public bool ShowSavedTranslationsAsTab => false;
    }
}
