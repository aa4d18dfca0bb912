/*
 * ShowWhatsNewMenu is false in variant A and true in variant B.
 */
namespace DeepL.ViewModels.Experiments
{
    public interface IDna2987
    {
        bool ShowWhatsNewMenu { get; }
    }
}
