/*
 * Turns each SystemNotification published on the event aggregator into a Windows toast and reacts
 * when the user clicks one. Showing a toast records a "shown" statistic and keeps the notification
 * under the toast's conversation id. When the toast bridge reports an activation, that id finds
 * the notification again, so a "clicked" statistic can be published and the chosen button's
 * command run on the main scheduler. Both subscriptions live in one CompositeDisposable released
 * by Dispose.
 */
using System.Collections.Concurrent;
using System.Reactive.Disposables;
using DeepL.ViewModels.Helper;
using DeepL.Models.Statistics.Domain;
using DeepL.Utilities.DI;
using DeepL.Utilities.Events;
using DeepL.Utilities.Extensions;
using DeepL.Utilities.Logging;
using DeepL.Utilities.Scheduling;
using DeepL.Utilities.WindowsToast;

namespace DeepL.ViewModels.Notifications;

internal sealed class SystemNotificationsListener : IContainerInstance, IDisposable
{
    private readonly IEventAggregator eventAggregator;
    private readonly IHaveMainScheduler haveMainScheduler;
    private readonly Func<IWindowsToastBuilder> windowsToastBuilderFactory;
    private readonly ILogger logger;
    private readonly CompositeDisposable disposables = new();
    /// <summary>
    /// Keys are conversation ids in string form; entries are removed only after a primary or
    /// secondary button activation.
    /// </summary>
    private readonly ConcurrentDictionary<string, SystemNotification> sentNotifications = new();

    /// <summary>
    /// Passed to the builder as button action ids and matched against ActivationInfo.ActionId on
    /// click.
    /// </summary>
    private const string primaryActionName = "PrimaryAction";
    private const string secondaryActionName = "SecondaryAction";

    public SystemNotificationsListener(
        IEventAggregator eventAggregator,
        IHaveMainScheduler haveMainScheduler,
        IWindowsToastActivationObserver windowsToastBridge,
        Func<IWindowsToastBuilder> windowsToastBuilderFactory,
        ILogger logger)
    {
        this.eventAggregator = eventAggregator;
        this.haveMainScheduler = haveMainScheduler;
        this.windowsToastBuilderFactory = windowsToastBuilderFactory;
        this.logger = logger;

        eventAggregator
            .Observe<SystemNotification>()
            .Subscribe(ShowAsToast)
            .DisposeLaterBy(disposables);

        windowsToastBridge
            .ObserveActivations
            .Subscribe(HandleNotificationActivation)
            .DisposeLaterBy(disposables);
    }

    private void HandleNotificationActivation(ActivationInfo activationInfo)
    {
        // An unknown id produces no statistic and no command, for example a toast shown before
        // this instance existed.
        if (sentNotifications.TryGetValue(activationInfo.ConversationId, out var notification))
        {
            eventAggregator.Publish(
                new SystemNotificationStatistic(SystemNotificationStatistic.Action.Clicked, notification.Type.ToString()));

            // An empty ActionId counts as a click without a button. It is recorded, but the entry
            // stays, as it also does for an unrecognised ActionId.
            if (!string.IsNullOrEmpty(activationInfo.ActionId))
            {
                if (activationInfo.ActionId == primaryActionName)
                {
                    TryExecuteCommand(notification.PrimaryButtonAction);
                    sentNotifications.TryRemove(activationInfo.ConversationId, out _);
                }
                else if (activationInfo.ActionId == secondaryActionName)
                {
                    TryExecuteCommand(notification.SecondaryButtonAction);
                    sentNotifications.TryRemove(activationInfo.ConversationId, out _);
                }
            }
        }
    }

    private void TryExecuteCommand(System.Windows.Input.ICommand command)
    {
        // Activations may arrive on any thread, so the command runs on the main scheduler. An
        // exception is logged as a warning instead of propagating.
        haveMainScheduler.MainScheduler.Schedule(() =>
        {
            try
            {
                command.Execute(null);
            }
            catch (Exception e)
            {
                logger.Warning("Failed to execute toast activation action with exception: {Exception}", e);
            }
        });
    }

    private void ShowAsToast(SystemNotification systemNotification)
    {
        eventAggregator.Publish(new SystemNotificationStatistic(SystemNotificationStatistic.Action.Shown,
            systemNotification.Type.ToString()));

        // The builder factory is called once per notification, so each toast starts from a new
        // builder.
        var conversationId = windowsToastBuilderFactory()
            .WithText(systemNotification.Text)
            .WithButton(systemNotification.PrimaryButtonText, primaryActionName)
            .WithButton(systemNotification.SecondaryButtonText, secondaryActionName)
            .Show();

        // TryAdd keeps the earlier entry if the same conversation id is returned twice.
        sentNotifications.TryAdd(conversationId.ToString(), systemNotification);
    }

    public void Dispose() => disposables.Dispose();
}
