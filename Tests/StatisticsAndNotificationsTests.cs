using System.Collections.Specialized;
using System.Text.RegularExpressions;
using DeepL.Models.Statistics.Domain;
using DeepL.Utilities.Geometry;
using DeepL.ViewModels.Helper;
using DeepL.ViewModels.Notifications;

namespace Tests;

public sealed class StatisticsTests
{
    [Fact]
    public async Task A_published_statistic_is_sent_enriched_unless_it_should_not_be()
    {
        using AppFolder folder = new();
        await using StandIn server = await StandIn.StartAsync(folder.Path);
        // This must happen before Start, because the root is given SettingsFile when it is
        // created; otherwise statistics go to loopback ports where nothing listens.
        folder.SettingsFile = server.SettingsFile;
        var root = folder.Start();
        // The expected ScreenInfo of 1920.0 by 1080.0 fits rounding half to even: 1919.5 gives
        // 1920 and 1080.5 gives 1080.
        root.ResolutionOwner.ScreenSize.Value = new Size(1919.5, 1080.5);

        root.Events.Publish(new ClosedStatistic { Process = "kept.exe", ShouldBeSent = false });
        root.Events.Publish(new ClosedStatistic { Process = "sent.exe" });

        string statistic = await server.WaitForAsync("sent.exe");
        Assert.Contains("\"AccessibilityTextScalingFactor\":1.0", statistic);
        Assert.Contains("\"ScreenInfo\":{\"Width\":1920.0,\"Height\":1080.0}", statistic);
        Assert.Contains("\"WindowInfo\":{\"Width\":0.0,\"Height\":0.0}", statistic);
        Assert.Contains("\"UiTheme\":\"Light\"", statistic);
        // StandIn starts with an empty experiments table by default, hence the empty list.
        Assert.Contains("\"ActiveExperiments\":[]", statistic);
        // Waiting on after the sent statistic has arrived gives the earlier one, marked
        // ShouldBeSent false, time to show up if it were wrongly sent.
        await Task.Delay(300);
        Assert.DoesNotContain(server.Received, entry => entry.Contains("kept.exe"));
    }

    /// <summary>
    /// A close 3000 ms after the open still gets word.exe and one at 3001 ms gets none, so the
    /// window includes its three-second end.
    /// </summary>
    [Theory]
    [InlineData(3000, "word.exe")]
    [InlineData(3001, null)]
    public void A_close_soon_after_an_open_gets_its_process(int millisecondsLater, string? process)
    {
        using AppFolder folder = new();
        var root = folder.Start();
        List<ClosedStatistic> closed = [];
        using IDisposable subscription = root.Events.Observe<ClosedStatistic>().Subscribe(closed.Add);
        DateTimeOffset opened = DateTimeOffset.Now;

        root.Events.Publish(new OpenedStatistic("word.exe") { Time = opened });
        var close = new ClosedStatistic { Time = opened.AddMilliseconds(millisecondsLater) };
        root.Events.Publish(close);

        // OfType<string> drops statistics whose process is null, so in the 3001 case
        // SingleOrDefault gives null, and it fails if more than one process came through.
        Assert.Equal(process, closed.Select(c => c.Process).OfType<string>().SingleOrDefault());
        // The observed statistic carries word.exe while the published close keeps a null Process,
        // so the enriched statistic is a different object.
        Assert.Null(close.Process);
    }
}

public sealed class NotificationsTests
{
    /// <summary>
    /// Stands for the UI thread's context: what is posted to it runs with it as the current context.
    /// </summary>
    private sealed class UiContext : SynchronizationContext
    {
        /// <summary>
        /// The base Post queues the wrapper to the thread pool; making this the current context
        /// around the callback lets the test see that the work went through it.
        /// </summary>
        public override void Post(SendOrPostCallback callback, object? state) => base.Post(_ =>
        {
            SetSynchronizationContext(this);
            callback(state);
            // Resetting to null keeps the pool thread from carrying the test context into
            // unrelated work.
            SetSynchronizationContext(null);
        }, null);
    }

    [Fact]
    public async Task A_notification_is_shown_for_its_lifetime_on_the_ui_context_and_one_without_text_never()
    {
        using AppFolder folder = new();
        UiContext ui = new();
        SynchronizationContext? previous = SynchronizationContext.Current;
        // The context is current only while the view model is created, so anything it picks up
        // must be picked up then; it is restored right after.
        SynchronizationContext.SetSynchronizationContext(ui);
        var notifications = folder.Start().NotificationsViewModel;
        SynchronizationContext.SetSynchronizationContext(previous);
        TaskCompletionSource<SynchronizationContext?> removedOn = new();
        ((INotifyCollectionChanged)notifications.ShownNotifications).CollectionChanged += (_, change) =>
        {
            if (change.Action == NotifyCollectionChangedAction.Remove)
            {
                removedOn.TrySetResult(SynchronizationContext.Current);
            }
        };

        // A notification with empty text is expected never to be shown, which is why Single below
        // sees only Saved.
        notifications.NotifyUser(new Notification(""));
        notifications.NotifyUser(new Notification("Saved") { Lifetime = TimeSpan.FromMilliseconds(200) });

        Assert.Equal("Saved", Assert.Single(notifications.ShownNotifications).Text);
        // Five seconds bounds the wait for the 200 ms lifetime to end; the removal must have been
        // raised with ui as the current context.
        Assert.Same(ui, await removedOn.Task.WaitAsync(TimeSpan.FromSeconds(5)));
        Assert.Empty(notifications.ShownNotifications);
    }

    /// <summary>
    /// Matches the "Toast &lt;id&gt;: &lt;content&gt;" line in the log and gives an empty string if
    /// there is none. Text is used as a regex, so callers escape brackets and parentheses.
    /// </summary>
    private static string ToastId(AppFolder folder, string text) =>
        Regex.Match(folder.Log, $@"Toast ([0-9a-f-]+): {text}").Groups[1].Value;

    [Fact]
    public async Task A_system_notification_is_shown_as_a_toast_and_its_clicks_are_counted_and_run_once()
    {
        using AppFolder folder = new();
        var root = folder.Start();
        List<string> counted = [];
        using IDisposable subscription = root.Events.Observe<SystemNotificationStatistic>().Subscribe(s => counted.Add($"{s.UserAction} {s.NotificationType}"));
        int runs = 0;
        TaskCompletionSource ran = new();

        root.Events.Publish(new SystemNotification(SystemNotificationType.DownloadFinished, "Done", "Open", new SimpleCommand(() =>
        {
            runs++;
            ran.SetResult();
        })));
        // The logged content joins the text and the button, as Done [Open] (PrimaryAction).
        string toastId = ToastId(folder, @"Done \[Open\] \(PrimaryAction\)");
        // An unknown id and an empty action id are expected to run nothing. Of the two
        // PrimaryAction clicks on the real id, both are counted but only one runs the command.
        root.ToastPlatform.Activate("unknown", "PrimaryAction");
        root.ToastPlatform.Activate(toastId, "");
        root.ToastPlatform.Activate(toastId, "PrimaryAction");
        root.ToastPlatform.Activate(toastId, "PrimaryAction");
        await ran.Task.WaitAsync(TimeSpan.FromSeconds(5));
        // The extra 200 ms gives a second, unwanted run time to happen before runs is checked.
        await Task.Delay(200);

        Assert.Equal(1, runs);
        Assert.Equal(["Shown DownloadFinished", "Clicked DownloadFinished", "Clicked DownloadFinished"], counted);
    }

    [Fact]
    public async Task A_failing_button_command_is_logged_and_not_thrown()
    {
        using AppFolder folder = new();
        var root = folder.Start();
        root.Events.Publish(new SystemNotification(SystemNotificationType.DownloadFailed, "Failed", "Retry",
            new SimpleCommand(() => throw new InvalidOperationException("retry broke"))));

        root.ToastPlatform.Activate(ToastId(folder, "Failed"), "PrimaryAction");

        // Polls up to 50 times at 100 ms, about five seconds, because the command fails and is
        // logged after Activate returns.
        for (int attempt = 0; attempt < 50 && !folder.Log.Contains("retry broke"); attempt++)
        {
            await Task.Delay(100);
        }
        // The exception shows up only in the log; the test reaching here means Activate did not
        // throw it.
        Assert.Contains("Failed to execute toast activation action with exception: System.InvalidOperationException: retry broke", folder.Log);
    }
}
