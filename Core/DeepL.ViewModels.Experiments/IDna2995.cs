/*
 * ShowVocabularyText is false in variant A and true in variant B.
 */
namespace DeepL.ViewModels.Experiments
{
    public interface IDna2995
    {
        bool ShowVocabularyText { get; }
    }
}
