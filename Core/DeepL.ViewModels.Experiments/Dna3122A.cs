/*
 * Variant A sets ShortcutTimeout to 2 seconds, half a second longer than variant B; the value is
 * fixed once per instance.
 */
using System;

namespace DeepL.ViewModels.Experiments
{
    public class Dna3122A : IDna3122
    {
        public TimeSpan ShortcutTimeout { get; } = TimeSpan.FromSeconds(2);
    }
}
