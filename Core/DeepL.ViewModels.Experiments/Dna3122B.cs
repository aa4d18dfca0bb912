/*
 * Variant B shortens ShortcutTimeout to 1500 milliseconds, compared with 2 seconds in variant A.
 */
using System;

namespace DeepL.ViewModels.Experiments
{
    public class Dna3122B : IDna3122
    {
        public TimeSpan ShortcutTimeout { get; } = TimeSpan.FromMilliseconds(1500);
    }
}
