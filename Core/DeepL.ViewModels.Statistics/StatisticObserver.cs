/*
 * Fills in the missing process of closed statistics from the most recent opened statistic. Opened
 * events are only remembered. Closed events go through a subject that this class both listens to
 * and publishes on. A closed event that has no process and arrives within three seconds of the
 * last opened event is cloned, given that event's process, and sent back out.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using DeepL.Models.Statistics.Domain;
using DeepL.Utilities.Events;
using DeepL.Utilities.Extensions;

namespace DeepL.ViewModels.Statistics;

public sealed class StatisticObserver : IDisposable
{
	private static readonly TimeSpan fastCloseInterval = TimeSpan.FromSeconds(3);

	private readonly IObservable<OpenedStatistic> opened;
	private readonly ISubject<ClosedStatistic> closed;

	private bool isDisposed;

	private OpenedStatistic? lastOpened;

	private readonly CompositeDisposable disposables = new();

	public StatisticObserver(IEventObserver eventObserver, IEventSubjectFactory eventSubjectFactory)
	{
		opened = eventObserver.Observe<OpenedStatistic>();
		closed = eventSubjectFactory.CreateSubject<ClosedStatistic>();

		opened.Subscribe(OnOpened).DisposeLaterBy(disposables);
		closed.Subscribe(OnClosed).DisposeLaterBy(disposables);
	}

	private void OnClosed(ClosedStatistic e)
	{
		if (lastOpened?.Process == null)
		{
			return;
		}

		// The re-published clone already has a process, so this check stops it from being enriched
		// again in a loop.
		if (e.Process != null)
		{
			return;
		}

		// For example, opened at 10 s and closed at 12 s is 2 s, so it is enriched; closed at 14 s
		// is 4 s, so it is skipped.
		if (e.Time - lastOpened.Time > fastCloseInterval)
		{
			return;
		}

		var enrichedStatistic = e.Clone();
		enrichedStatistic.Process = lastOpened.Process;
		closed.OnNext(enrichedStatistic);
	}

	private void OnOpened(OpenedStatistic e)
	{
		lastOpened = e;
	}

	public void Dispose()
	{
		if (isDisposed)
		{
			return;
		}

		isDisposed = true;
		// The subscriptions are released before their sources so that no handler runs on a
		// disposed subject.
		disposables.Dispose();

		using (opened as IDisposable)
		using (closed as IDisposable)
		{
		}
	}
}
