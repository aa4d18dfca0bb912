/*
 * ShowSelectionOfFormalityAndGlossary is false in variant A and true in variant B.
 */
namespace DeepL.ViewModels.Experiments
{
    public interface IDna3105
    {
        bool ShowSelectionOfFormalityAndGlossary { get; }
    }
}
