using System.Reactive.Concurrency;

namespace DeepL.Utilities.Scheduling;

public interface IHaveMainScheduler
{
    IScheduler MainScheduler { get; }
}

/// <summary>
/// Schedules on the synchronisation context of the thread that creates it, the dispatcher on the
/// UI thread; a thread without one gets the thread pool.
/// </summary>
public sealed class HaveMainScheduler : IHaveMainScheduler
{
    public IScheduler MainScheduler { get; } =
        new SynchronizationContextScheduler(SynchronizationContext.Current ?? new SynchronizationContext());
}
