/*
 * ShowNewUpdateDialog is false in variant A and true in variant B.
 */
namespace DeepL.ViewModels.Experiments
{
    public interface IDna3400
    {
        bool ShowNewUpdateDialog { get; }
    }
}
