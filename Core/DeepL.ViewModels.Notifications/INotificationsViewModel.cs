/*
 * Exposes the notifications currently on screen and accepts new ones to show.
 */
using System.Collections.ObjectModel;

namespace DeepL.ViewModels.Notifications;

public interface INotificationsViewModel
{
    ReadOnlyObservableCollection<Notification> ShownNotifications { get; }

    void NotifyUser(Notification notification);
}
