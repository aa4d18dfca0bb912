/*
 * The concrete statistics: the program's opening and closing with the time and process, and a
 * system notification that was shown or clicked, with its type.
 */
namespace DeepL.Models.Statistics.Domain;

/// <summary>
/// The program was opened, from the named process when one is known.
/// </summary>
public sealed class OpenedStatistic(string? process) : Statistic
{
    /// <summary>
    /// Stamped with the local time and offset when the object is created; init lets a copy carry
    /// over an earlier time.
    /// </summary>
    public DateTimeOffset Time { get; init; } = DateTimeOffset.Now;

    public string? Process { get; } = process;
}

public sealed class ClosedStatistic : Statistic
{
    public DateTimeOffset Time { get; init; } = DateTimeOffset.Now;

    public string? Process { get; set; }

    /// <summary>
    /// Copies all three values, so the clone keeps the original's time instead of stamping a new
    /// one.
    /// </summary>
    public ClosedStatistic Clone() => new() { Time = Time, Process = Process, ShouldBeSent = ShouldBeSent };
}

public sealed class SystemNotificationStatistic(SystemNotificationStatistic.Action action, string notificationType) : Statistic
{
    public enum Action
    {
        Shown,
        Clicked
    }

    public Action UserAction { get; } = action;

    public string NotificationType { get; } = notificationType;
}
