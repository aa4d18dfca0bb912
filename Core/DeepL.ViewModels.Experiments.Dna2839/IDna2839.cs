/*
 * Both Dna2839 variants implement this one flag, so callers read it without knowing which variant
 * they hold.
 */
namespace DeepL.ViewModels.Experiments.Dna2839
{
    public interface IDna2839
    {
        bool ShowQuickyOnboardingOnlyWhenVisible { get; }
    }
}
