/*
 * Variant B sets ShowSmallerDefaultWindowSize true with a window 560 wide, narrower than A, but
 * 720 tall, which is taller than A's 680.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna3000B : IDna3000
    {
        public bool ShowSmallerDefaultWindowSize => true;
        public double DefaultWidth => 560;
        public double DefaultHeight => 720;
    }
}
