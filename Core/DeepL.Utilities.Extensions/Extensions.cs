using System.Reactive.Concurrency;
using System.Reactive.Disposables;

namespace DeepL.Utilities.Extensions;

public static class Extensions
{
    /// <summary>
    /// Major, minor and build, e.g. 25.3.1; a missing build part counts as 0.
    /// </summary>
    public static string ToSemanticVersionString(this Version version) =>
        $"{version.Major}.{version.Minor}.{Math.Max(version.Build, 0)}";

    /// <summary>
    /// Hands the disposable to the composite, which disposes it together with the others.
    /// </summary>
    public static void DisposeLaterBy(this IDisposable disposable, CompositeDisposable disposables) => disposables.Add(disposable);

    public static IDisposable Schedule(this IScheduler scheduler, Action action) => Scheduler.Schedule(scheduler, action);
}
