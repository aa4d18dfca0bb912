using System.Collections.ObjectModel;
using System.Reactive.Linq;
using DeepL.ViewModels.Helper;
using DeepL.Utilities.DI;
using DeepL.Utilities.Events;
using DeepL.Utilities.Extensions;
using DeepL.Utilities.Scheduling;

namespace DeepL.ViewModels.Notifications;

internal sealed class NotificationsViewModel : ViewModelBase, IDisposable, INotificationsViewModel, IContainerInstance
{
    private readonly IEventAggregator events;
    private readonly System.Reactive.Disposables.CompositeDisposable disposables = new();
    public ReadOnlyObservableCollection<Notification> ShownNotifications { get; }
    private readonly ObservableCollection<Notification> shownNotifications = new();

    public NotificationsViewModel(IEventAggregator events, IHaveMainScheduler haveMainScheduler)
    {
        ShownNotifications = new ReadOnlyObservableCollection<Notification>(shownNotifications);
        this.events = events;

        // Each notification is added at once, then removed after its own Lifetime; Delay keys on
        // the item, so lifetimes can differ per message. The timer runs on the main scheduler, so the
        // removal happens on the same thread as the add.
        events.Observe<Notification>()
            .Where(IsPresentable)
            .Do(n => shownNotifications.Add(n))
            .Delay(notification => Observable.Timer(notification.Lifetime, haveMainScheduler.MainScheduler))
            .Subscribe(n => shownNotifications.Remove(n))
            .DisposeLaterBy(disposables);

        // Only notifications with text are added, so empty ones are neither shown nor scheduled
        // for removal.
        bool IsPresentable(Notification notification)
        {
            return !string.IsNullOrEmpty(notification.Text);
        }
    }

    public void NotifyUser(Notification notification)
    {
        events.Publish(notification);
    }

    public void Dispose() => disposables.Dispose();
}
