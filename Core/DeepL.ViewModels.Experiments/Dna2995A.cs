/*
 * Variant A returns false for ShowVocabularyText, and Dna2995Chooser creates it in CreateA.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna2995A : IDna2995
    {
        public bool ShowVocabularyText => false;
    }
}
