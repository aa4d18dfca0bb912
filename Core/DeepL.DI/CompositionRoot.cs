/*
 * Builds the object graph in dependency order inside one constructor: paths, logging and registry;
 * then the instance id and app info; Sentry and routes; experiment storage, fetching and choosers;
 * user options; and finally the event aggregator with the statistics and notification listeners.
 * Objects that hold resources join one CompositeDisposable, so a single Dispose releases them
 * together. The experiment fetch is started but not awaited, and its task is exposed for callers
 * that need to wait.
 */
using System.Collections.Immutable;
using System.Reactive.Disposables;
using DeepL.Models.ABExperimentation;
using DeepL.Models.App;
using DeepL.Models.InstanceId;
using DeepL.Models.OptionsHandling;
using DeepL.Models.RequestHeader;
using DeepL.Models.Routing;
using DeepL.Models.Statistics;
using DeepL.Models.Statistics.Enricher;
using DeepL.Persistence;
using DeepL.Persistence.ABExperimentation;
using DeepL.Rpc;
using DeepL.Rpc.ABExperimentation;
using DeepL.Utilities.Events;
using DeepL.Utilities.Extensions;
using DeepL.Utilities.FileSystem;
using DeepL.Utilities.Logging;
using DeepL.Utilities.Registry;
using DeepL.Utilities.Scheduling;
using DeepL.Utilities.Sentry.Logging;
using DeepL.Utilities.WindowsToast;
using DeepL.ViewModels.Experiments;
using DeepL.ViewModels.Experiments.Dna14356;
using DeepL.ViewModels.Experiments.Dna2839;
using DeepL.ViewModels.Experiments.Pt790;
using DeepL.ViewModels.Experiments.Pt870;
using DeepL.ViewModels.Notifications;
using DeepL.ViewModels.OptionsHandling;
using DeepL.ViewModels.Statistics;
using DeepL.ViewModels.Theming;
using DeepL.Views.TrayIcon;
using Sentry;

namespace DeepL.DI;

/// <summary>
/// Creates every class of the program that needs no WPF, hands each its collaborators, starts
/// what runs by itself and disposes it all. Every file lives in the given app data folder.
/// </summary>
public sealed class CompositionRoot : IDisposable
{
    /// <summary>
    /// Collects every object registered with DisposeLaterBy.
    /// </summary>
    private readonly CompositeDisposable disposables = new();
    /// <summary>
    /// Holds one StaticExperiment per experiment interface, which StaticExperiment&lt;T&gt; looks
    /// up by type.
    /// </summary>
    private readonly IReadOnlyList<object> staticExperiments;

    public CompositionRoot(string appDataDirectory, IReadOnlyList<string> commandLine, string settingsFile)
    {
        // Created first because the log file, the registry file and every repository live under
        // it; CreateDirectory does nothing when the folder already exists.
        Directory.CreateDirectory(appDataDirectory);
        Paths = new AppSpecificPaths(appDataDirectory);
        Logger = new FileLogger(Path.Combine(appDataDirectory, "log.txt"));
        FileSystem = new FileSystem();
        // On Windows the real registry is used; elsewhere registry values are kept in
        // registry.json in the app data folder.
        RegistryManager = OperatingSystem.IsWindows()
            ? new WindowsRegistryManager()
            : new FileRegistryManager(Path.Combine(appDataDirectory, "registry.json"));

        // InstanceIdRepository and AppInfo need each other. The repository gets a Lazy that reads
        // appInfo only on first use, so it must not touch it before the next assignment has run.
        AppInfo? appInfo = null;
        InstanceIdRepository = new InstanceIdRepository(RegistryManager, Logger, new Lazy<IAppInfo>(() => appInfo!));
        AppInfo = appInfo = new AppInfo(InstanceIdRepository);
        // Sentry's handle joins the disposables, so Dispose shuts Sentry down with everything
        // else.
        InitializeSentry([new InstanceIdSentryEventEnricher(InstanceIdRepository)]).DisposeLaterBy(disposables);
        InstallationSourceManager = new InstallationSourceManager(FileSystem, Paths);
        CommonRequestHeaderProvider = new CommonRequestHeaderProvider(AppInfo);
        // Throws when the settings file is missing or holds no JSON object, which stops
        // construction here.
        RouteConfiguration = Models.Routing.RouteConfiguration.Load(settingsFile);

        // Each repository gets a stream provider bound to its own file path through this factory.
        Func<string, IStreamProvider> streamProviderFactory = path => new FileStreamProvider(path);
        ISerializer serializer = new JsonPersistenceSerializer(Logger);
        IAbExperimentFactory experimentFactory = new AbExperimentFactory();
        // The assigned experiments and the user's overrides are kept by two separate repositories,
        // and AbManageExperiments combines them.
        ExperimentationPersistence = new AbExperimentationPersistence(
            new AbExperimentationRepository(Paths, streamProviderFactory, serializer, Logger), experimentFactory);
        OverwritePersistence = new AbExperimentationOverwritePersistence(
            new AbExperimentationOverridesRepository(Paths, streamProviderFactory, serializer, Logger),
            (name, id, variant) => new AbExperimentOverwrite(name, id, variant));
        var rpc = new AbExperimentationRpc(RouteConfiguration, experimentFactory, new GrpcClientBaseContext(CommonRequestHeaderProvider, Logger));
        rpc.DisposeLaterBy(disposables);
        // AbManageExperiments loads the stored experiments as it is built, so ExperimentsInApp
        // already works before the fetch completes.
        var manageExperiments = new AbManageExperiments(ExperimentationPersistence, OverwritePersistence, rpc, experimentFactory, InstanceIdRepository, Logger);
        ManageExperiments = manageExperiments;
        // This view model is handed to the experiment choosers as their flag system.
        var abExperimentsViewModel = new AbExperimentsViewModel { AbManageExperiments = manageExperiments };
        AbExperimentsViewModel = abExperimentsViewModel;
        staticExperiments = CreateStaticExperiments(abExperimentsViewModel);
        // Started without awaiting, so the constructor doesn't wait for the network;
        // FetchExperimentsAsync logs its failures itself, so the task still completes normally.
        ExperimentsFetched = manageExperiments.FetchExperimentsAsync();

        // One OptionsHandling instance backs the CEF, instance-preference and window interfaces,
        // so all of them share one user settings entity and file.
        var options = new OptionsHandling(new UserSettingsRepository(Paths, streamProviderFactory, serializer, Logger));
        WindowConfiguration = options;
        CefConfigurationHandlingProxy = new CefConfigurationHandlingProxy { CefConfigurationHandling = options };
        InstancePreferencesHandlingProxy = new InstancePreferencesHandlingProxy(options);
        WindowConfigurationHandlingProxy = new WindowConfigurationHandlingProxy(options);
        // Developer options come only from the command-line arguments passed in.
        ReadDeveloperOptionsProxy = new ReadDeveloperOptionsProxy(new CommandLineDeveloperOptions(commandLine));

        // The one aggregator shared by the statistic hub and observer, the notifications view
        // model and the system notifications listener.
        var events = new EventAggregator();
        events.DisposeLaterBy(disposables);
        Events = events;
        MainScheduler = new HaveMainScheduler();
        var uiThemingViewModel = new UiThemingViewModel(RegistryManager);
        uiThemingViewModel.DisposeLaterBy(disposables);
        UiThemingViewModel = uiThemingViewModel;
        // Every statistic passes these enrichers in this order before it is sent. The resolution
        // enricher reads ResolutionOwner, which App and MainWindow update.
        IStatisticEnricher[] enrichers =
        [
            new ResolutionStatisticEnricher(ResolutionOwner),
            new OsPreferencesEnricher(),
            new AbExperimentationEnricher(manageExperiments),
            new UserThemeStatisticEnricher(new UserThemeProvider(uiThemingViewModel))
        ];
        // The hub and the observer are referenced only through the disposables; no field holds
        // them.
        new StatisticHub(events, new StatisticSenderFactory(enrichers, RouteConfiguration, Logger), Logger).DisposeLaterBy(disposables);
        new StatisticObserver(events, events).DisposeLaterBy(disposables);
        var notificationsViewModel = new NotificationsViewModel(events, MainScheduler);
        notificationsViewModel.DisposeLaterBy(disposables);
        NotificationsViewModel = notificationsViewModel;
        ToastPlatform = new LoggingToastPlatform(Logger);
        new SystemNotificationsListener(events, MainScheduler, ToastPlatform, ToastPlatform.CreateBuilder, Logger).DisposeLaterBy(disposables);
        TrayIconMenuActivation = new TrayIconMenuActivation();
    }

    public ILogger Logger { get; }

    public IHaveMainScheduler MainScheduler { get; }

    public IUiThemingViewModel UiThemingViewModel { get; }

    /// <summary>
    /// A property initializer runs before the constructor body, so ResolutionOwner already exists
    /// when the enricher above is built.
    /// </summary>
    public ResolutionOwner ResolutionOwner { get; } = new();

    /// <summary>
    /// MainWindow writes this when it closes, and each write saves the user settings file.
    /// </summary>
    public IWindowConfigurationHandling WindowConfiguration { get; }

    internal IAppSpecificPaths Paths { get; }

    internal IFileSystem FileSystem { get; }

    internal IRegistryManager RegistryManager { get; }

    internal IInstanceIdRepository InstanceIdRepository { get; }

    internal IAppInfo AppInfo { get; }

    internal IInstallationSourceManager InstallationSourceManager { get; }

    internal ICommonRequestHeaderProvider CommonRequestHeaderProvider { get; }

    internal IRouteConfiguration RouteConfiguration { get; }

    internal IAbExperimentationPersistence ExperimentationPersistence { get; }

    internal IAbExperimentationOverwritePersistence OverwritePersistence { get; }

    internal IAbManageExperiments ManageExperiments { get; }

    internal IAbExperimentsViewModel AbExperimentsViewModel { get; }

    /// <summary>
    /// Completes when the experiments of the service, or the stored ones, are in use.
    /// </summary>
    internal Task ExperimentsFetched { get; }

    internal ICefConfigurationHandlingProxy CefConfigurationHandlingProxy { get; }

    internal IInstancePreferencesHandlingProxy InstancePreferencesHandlingProxy { get; }

    /// <summary>
    /// Public because MainWindow reads it for its starting window state.
    /// </summary>
    public IWindowConfigurationHandlingProxy WindowConfigurationHandlingProxy { get; }

    internal IReadDeveloperOptionsProxy ReadDeveloperOptionsProxy { get; }

    internal IEventAggregator Events { get; }

    internal INotificationsViewModel NotificationsViewModel { get; }

    internal LoggingToastPlatform ToastPlatform { get; }

    internal ITrayIconMenuActivation TrayIconMenuActivation { get; }

    /// <summary>
    /// Single throws when no entry, or more than one entry, exists for T.
    /// </summary>
    internal IStaticExperiment<T> StaticExperiment<T>() where T : class => staticExperiments.OfType<IStaticExperiment<T>>().Single();

    /// <summary>
    /// One entry per experiment interface, which keeps the Single lookup in
    /// StaticExperiment&lt;T&gt; well defined.
    /// </summary>
    private IReadOnlyList<object> CreateStaticExperiments(IAbFlagSystem flags) =>
    [
        new StaticExperiment<IDna2260>(new Dna2260Chooser(flags, Logger)),
        new StaticExperiment<IDna2578>(new Dna2578Chooser(flags, Logger)),
        new StaticExperiment<IDna2836>(new Dna2836Chooser(flags, Logger)),
        new StaticExperiment<IDna2838>(new Dna2838Chooser(flags, Logger)),
        new StaticExperiment<IDna2839>(new Dna2839Chooser(flags, Logger)),
        new StaticExperiment<IDna2987>(new Dna2987Chooser(flags, Logger)),
        new StaticExperiment<IDna2995>(new Dna2995Chooser(flags, Logger)),
        new StaticExperiment<IDna3000>(new Dna3000Chooser(flags, Logger)),
        new StaticExperiment<IDna3009>(new Dna3009Chooser(flags, Logger)),
        new StaticExperiment<IDna3049>(new Dna3049Chooser(flags, Logger)),
        new StaticExperiment<IDna3105>(new Dna3105Chooser(flags, Logger)),
        new StaticExperiment<IDna3112>(new Dna3112Chooser(flags, Logger)),
        new StaticExperiment<IDna3122>(new Dna3122Chooser(flags, Logger)),
        new StaticExperiment<IDna3198>(new Dna3198Chooser(flags, Logger)),
        new StaticExperiment<IDna3240>(new Dna3240Chooser(flags, Logger)),
        new StaticExperiment<IDna3400>(new Dna3400Chooser(flags, Logger)),
        new StaticExperiment<IDna14356>(new Dna14356Chooser(flags, Logger)),
        new StaticExperiment<IPt790>(new Pt790ExperimentChooser(flags, Logger)),
        new StaticExperiment<IPt870>(new Pt870ExperimentChooser(flags, Logger))
    ];

    /// <summary>
    /// Sentry reads its DSN from SENTRY_DSN and stays off while that is unset; every event passes
    /// each enricher before it is sent.
    /// </summary>
    private static IDisposable InitializeSentry(IReadOnlyList<ISentryEventEnricher> enrichers) =>
        string.IsNullOrEmpty(Environment.GetEnvironmentVariable("SENTRY_DSN"))
            ? Disposable.Empty
            : SentrySdk.Init(options => options.SetBeforeSend(sentryEvent => enrichers.Aggregate(sentryEvent, (current, enricher) => enricher.Enrich(current))));

    /// <summary>
    /// CompositeDisposable ignores repeated Dispose calls, so disposing twice is harmless.
    /// </summary>
    public void Dispose() => disposables.Dispose();
}
