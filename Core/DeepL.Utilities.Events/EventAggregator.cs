using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace DeepL.Utilities.Events;

public interface IEventObserver
{
    /// <summary>
    /// Emits every published message that is a <typeparamref name="T" />, subclasses included.
    /// </summary>
    IObservable<T> Observe<T>();
}

public interface IEventAggregator : IEventObserver
{
    void Publish<T>(T message);
}

public interface IEventSubjectFactory
{
    /// <summary>
    /// A subject over the published stream: what it is given is published, and it emits what is
    /// published.
    /// </summary>
    ISubject<T> CreateSubject<T>();
}

public sealed class EventAggregator : IEventAggregator, IEventSubjectFactory, IDisposable
{
    private readonly Subject<object> inner = new();
    private readonly ISubject<object> events;

    public EventAggregator() => events = Subject.Synchronize(inner);

    public void Publish<T>(T message) => events.OnNext(message!);

    public IObservable<T> Observe<T>() => events.OfType<T>();

    public ISubject<T> CreateSubject<T>() => Subject.Create<T>(Observer.Create<T>(message => Publish(message)), Observe<T>());

    public void Dispose() => inner.Dispose();
}
