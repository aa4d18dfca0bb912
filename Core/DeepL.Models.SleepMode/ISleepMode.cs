/*
 * Exposes a stream that emits a Unit on each wake-up.
 */
using System.Reactive;

namespace DeepL.Models.SleepMode;

public interface ISleepMode {
    IObservable<Unit> ObserveWakeUp { get; }
}
