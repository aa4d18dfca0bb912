/*
 * A sizing flag plus a default width and height; the variants use 1050 by 680 and 560 by 720.
 */
namespace DeepL.ViewModels.Experiments
{
    public interface IDna3000
    {
        bool ShowSmallerDefaultWindowSize { get; }
        double DefaultWidth { get; }
        double DefaultHeight { get; }
    }
}
