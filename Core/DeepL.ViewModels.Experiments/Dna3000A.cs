/*
 * Variant A leaves ShowSmallerDefaultWindowSize false and uses a default window of 1050 by 680.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna3000A : IDna3000
    {
        public bool ShowSmallerDefaultWindowSize => false;
        public double DefaultWidth => 1050;
        public double DefaultHeight => 680;
    }
}
