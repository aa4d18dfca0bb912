/*
 * Variant B returns true for ShowVocabularyText, and Dna2995Chooser creates it in CreateB.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna2995B : IDna2995
    {
        public bool ShowVocabularyText => true;
    }
}
