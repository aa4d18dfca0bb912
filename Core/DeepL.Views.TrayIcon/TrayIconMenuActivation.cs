using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Disposables;

namespace DeepL.Views.TrayIcon
{
    internal class TrayIconMenuActivation : ITrayIconMenuActivation, IObserveTrayIconMenuActivation, IDeactivateTrayIconMenu
    {
        // BehaviorSubject must be used
        // to cover cases like: intializing some stuff → deactivate → initialization finished → some stuff gets activated (but should not...)
        private readonly BehaviorSubject<bool> activationSubject = new BehaviorSubject<bool>(true);

        /// <summary>
        /// New subscribers immediately receive the current state, true until deactivated.
        /// </summary>
        public IObservable<bool> ObserveActivation => activationSubject.AsObservable();

        public IDisposable Deactivate()
        {
            // Subscribers see false synchronously before the handle is returned.
            activationSubject.OnNext(false);
            // Releasing the handle turns the menu back on regardless of other open handles, so
            // overlapping Deactivate calls are not counted: the first release reactivates.
            return Disposable.Create(activationSubject, sub => sub.OnNext(true));
        }
    }

    public interface IObserveTrayIconMenuActivation
    {
        IObservable<bool> ObserveActivation { get; }
    }

    public interface IDeactivateTrayIconMenu
    {
        IDisposable Deactivate();
    }
}
