/*
 * ShowNewIcons is false in variant A and true in variant B.
 */
namespace DeepL.ViewModels.Experiments
{
    public interface IDna3198
    {
        bool ShowNewIcons { get; }
    }
}
