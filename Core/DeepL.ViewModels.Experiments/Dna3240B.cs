/*
 * Variant B returns true for ShowSavedTranslationsAsTab, and Dna3240Chooser creates it in CreateB.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna3240B : IDna3240
    {
        public bool ShowSavedTranslationsAsTab => true;
    }
}
