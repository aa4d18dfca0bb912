/*
 * The ShortcutTimeout duration is 2 seconds in variant A and 1.5 seconds in variant B.
 */
using System;

namespace DeepL.ViewModels.Experiments
{
    public interface IDna3122
    {
        TimeSpan ShortcutTimeout { get; }
    }
}
