using System;
using System.Reactive.Disposables;
using DeepL.Models.Statistics;
using DeepL.Utilities;
using DeepL.Utilities.DI;
using DeepL.Utilities.Events;
using DeepL.Utilities.Extensions;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Statistics;

/// <summary>
/// The central class for redirecting statistic events to the statistic sender.
/// Stops to function on dispose.
/// Does not send statistics that have <see cref="Statistic.ShouldBeSent"/> set to false.
/// </summary>
public sealed class StatisticHub : IDisposable, IContainerInstance
{
	/// <summary>
	/// Kept as a field only so Dispose can release it when the observable is disposable.
	/// </summary>
	private readonly IObservable<Statistic> events;
	private readonly IStatisticSender statisticSender;
	private bool isDisposed;

	private readonly CompositeDisposable compositeDisposable = new();

	public StatisticHub(
		IEventObserver eventObserver,
		IStatisticSenderFactory statisticSenderFactory,
		ILogger logger)
	{
		events = eventObserver.Observe<Statistic>();
		statisticSender = statisticSenderFactory.Create();
		logger.Info("[{Sender}] Starting to send statistics", nameof(StatisticHub));
		// The subscription lives in compositeDisposable, so disposing the hub stops forwarding.
		events.Subscribe(OnStatistic).DisposeLaterBy(compositeDisposable);
	}

	/// <summary>
	/// Records with ShouldBeSent false are dropped here and never reach the sender.
	/// </summary>
	private void OnStatistic(Statistic statistic)
	{
		if (statistic.ShouldBeSent)
		{
			statisticSender.SendStatisticInBackground(statistic);
		}
	}

	public void Dispose()
	{
		// Repeated calls return early so each resource is disposed once.
		if (isDisposed)
		{
			return;
		}

		isDisposed = true;

		// Empty using blocks dispose compositeDisposable first, then events.
		using (events as IDisposable)
		using (compositeDisposable)
		{
		}
	}
}
