/*
 * Supplies the container's multi-registration lists: each method returns a lazy sequence of every
 * implementation registered for one interface, built either from the container's own getters or by
 * direct constructor calls. Because the methods are iterators, nothing is built when a method is
 * called. Each item is created or fetched only when the caller advances to it, and every fresh
 * enumeration repeats that work, so directly constructed items are new objects each time. Only the
 * Serilog enricher method uses its ConcurrentStack and List arguments, forwarding them to the two
 * Sentry lists it depends on. The yield order in each method is the order consumers receive.
 */
namespace DeepL.DI;

using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using MrMeeseeks.DIE;
#pragma warning disable CS0436

using DeepL.Models.ABExperimentation;
using DeepL.Models.Blacklist;
using DeepL.Models.Configuration;
using DeepL.Models.InstanceId;
using DeepL.Models.NativeMessaging;
using DeepL.Models.NativeMessaging.Processors;
using DeepL.Models.Proxy;
using DeepL.Models.Routing;
using DeepL.Persistence.Option.Handling;
using DeepL.Utilities.Logging;
using DeepL.Utilities.Performance;
using DeepL.Utilities.Sentry.Logging;
using DeepL.ViewModels.App;
using DeepL.ViewModels.FeaturesModal;
using DeepL.ViewModels.Translator.NativeMessaging;
using DeepL.Views.Installer;
using DeepL.Views.Localization;

internal sealed partial class Container : IDisposableRange_0_9, Container.ITransientScope_1_27, IAsyncDisposable, IDisposable {
    /// <summary>
    /// Yields two native-message processors, the translate processor first and the handshake
    /// processor second. The logger fetched at the start is shared by both processors within one
    /// enumeration.
    /// </summary>
    IEnumerable<INativeMessageProcessor> CreateMultiIEnumerable_92_2(ConcurrentStack<object?> concurrentStack_92_0, List<object?> list_92_1) {
        var functionCallResult_34_42 = GetContainerInstanceLogger_34_0();
        var singleton_60_59 = GetContainerInstanceTextTranslatorViewModel_60_0();
        INativeMessageProcessor instance_175_12_To_183_25_22 = new TranslateNativeMessageProcessor(functionCallResult_34_42, singleton_60_59);
        yield return instance_175_12_To_183_25_22;
        // These two getters run only when the caller asks for a second item. A consumer that stops
        // after the translate processor never triggers them.
        var singleton_114_48 = GetContainerInstanceDateTimeOffsetSource_114_0();
        var singleton_45_42 = GetContainerInstanceAppInfo_45_0();
        // The communication field is read here, during enumeration, not when the method was
        // called. The sender therefore wraps whatever value the field holds at the moment the
        // second item is requested.
        INativeMessageProcessor instance_184_12_To_200_13_22 = new HandshakeNativeMessageProcessor(new NativeMessagingConnectionSender(_initializedNativeMessagingCommunication_1_19, functionCallResult_34_42, singleton_114_48, singleton_45_42));
        yield return instance_184_12_To_200_13_22;
    }

    /// <summary>
    /// Yields one item, a new ArabicUiCultureInfoHandler for each enumeration.
    /// </summary>
    IEnumerable<IUiCultureInfoHandler> CreateMultiIEnumerable_167_2(ConcurrentStack<object?> concurrentStack_167_0, List<object?> list_167_1) {
        IUiCultureInfoHandler instance_169_12_To_174_13_22 = new ArabicUiCultureInfoHandler();
        yield return instance_169_12_To_174_13_22;
    }

    /// <summary>
    /// Yields one item, a new ProcessBlacklist for each enumeration.
    /// </summary>
    IEnumerable<IProcessBlacklist> CreateMultiIEnumerable_176_2(ConcurrentStack<object?> concurrentStack_176_0, List<object?> list_176_1) {
        IProcessBlacklist instance_179_12_To_185_13_22 = new ProcessBlacklist();
        yield return instance_179_12_To_185_13_22;
    }

    /// <summary>
    /// Yields one item, whatever the contextual popup getter returns.
    /// </summary>
    IEnumerable<ViewModels.ContextualPopup.IContextualPopup> CreateMultiIEnumerable_179_2(ConcurrentStack<object?> concurrentStack_179_0, List<object?> list_179_1) {
        var transientInstanceRoot_2614_610_22 = GetContainerInstanceMiniDeepLContextualPopup_243_0();
        yield return transientInstanceRoot_2614_610_22;
    }

    /// <summary>
    /// Yields one item, whatever the chooser getter returns.
    /// </summary>
    IEnumerable<IAbExperimentationChooser> CreateMultiIEnumerable_193_2(ConcurrentStack<object?> concurrentStack_193_0, List<object?> list_193_1) {
        var transientInstanceRoot_2611_616_22 = GetContainerInstanceDna14356Chooser_251_0();
        yield return transientInstanceRoot_2611_616_22;
    }

    /// <summary>
    /// Yields two exporters, the log exporter before the telemetry view model. The second getter
    /// runs only if the caller reads past the first item.
    /// </summary>
    IEnumerable<IActivityExporter> CreateMultiIEnumerable_207_2(ConcurrentStack<object?> concurrentStack_207_0, List<object?> list_207_1) {
        var transientInstanceRoot_2595_624_22 = GetContainerInstanceLogActivityExporter_268_0();
        yield return transientInstanceRoot_2595_624_22;
        var transientInstanceRoot_2597_616_22 = GetContainerInstanceTelemetryDataViewModel_269_0();
        yield return transientInstanceRoot_2597_616_22;
    }

    /// <summary>
    /// Yields one Sentry-backed Serilog enricher. Its logger config is produced by handing the
    /// factory object from the first getter to DIE_Factory_ISentryLoggerConfig.
    /// </summary>
    IEnumerable<ISerilogConfigurationEnricher> CreateMultiIEnumerable_267_2(ConcurrentStack<object?> concurrentStack_267_0, List<object?> list_267_1) {
        var functionCallResult_256_58 = GetContainerInstanceSentryLoggerConfigFactory_415_0();
        var functionCallResult_257_42 = DIE_Factory_ISentryLoggerConfig(functionCallResult_256_58);
        // The two Sentry lists are passed on unenumerated, together with this method's stack and
        // list. Their items are built only when the enricher iterates them, and again on every
        // iteration.
        var multiIEnumerable_280_44_22 = CreateMultiIEnumerable_416_2(concurrentStack_267_0, list_267_1);
        var multiIEnumerable_284_44_22 = CreateMultiIEnumerable_417_2(concurrentStack_267_0, list_267_1);
        var singleton_236_42 = GetContainerInstanceAppInfo_45_0();
        var singleton_252_43 = GetContainerInstanceInstanceProxyHandling_192_0();
        var singleton_97_42 = GetContainerInstanceRunMode_162_0();
        // The release version, proxy and traces-sampler providers are new objects on each
        // enumeration. They wrap the results of the app info, proxy handling and run mode getters.
        ISerilogConfigurationEnricher instance_256_12_To_260_73_22 = new SentrySerilogConfigurationEnricher(functionCallResult_257_42, multiIEnumerable_280_44_22, multiIEnumerable_284_44_22, new SentryReleaseVersionProvider(singleton_236_42), new SentryProxyProvider(singleton_252_43), new SentryTracesSampler(singleton_97_42));
        yield return instance_256_12_To_260_73_22;
    }

    /// <summary>
    /// Yields five configuration storages in a fixed order: command line, machine registry,
    /// environment, user registry, then local proxy storage. Any precedence among them is decided
    /// by the consumer, not here.
    /// </summary>
    IEnumerable<IAppConfigurationStorage> CreateMultiIEnumerable_303_2(ConcurrentStack<object?> concurrentStack_303_0, List<object?> list_303_1) {
        var singleton_361_51 = GetContainerInstanceCliAppConfigurationStorage_361_0();
        yield return singleton_361_51;
        var singleton_362_57 = GetContainerInstanceMachineRegistryAppConfigurationStorage_362_0();
        yield return singleton_362_57;
        var singleton_363_59 = GetContainerInstanceEnvironmentAppConfigurationStorage_363_0();
        yield return singleton_363_59;
        var singleton_364_52 = GetContainerInstanceUserRegistryAppConfigurationStorage_364_0();
        yield return singleton_364_52;
        var singleton_365_59 = GetContainerInstanceLocalAppProxyConfigurationStorage_365_0();
        yield return singleton_365_59;
    }

    /// <summary>
    /// Yields the nine feature-modal page view models, each from its own getter. The sequence
    /// carries no ordering other than this one, shortcut page first and insert page last.
    /// </summary>
    IEnumerable<IFeaturesModalPageViewModel> CreateMultiIEnumerable_390_2(ConcurrentStack<object?> concurrentStack_390_0, List<object?> list_390_1) {
        var instance_679_12_To_688_13_22 = GetContainerInstanceShortcutPageViewModel_426_0();
        yield return instance_679_12_To_688_13_22;
        var instance_689_12_To_698_13_22 = GetContainerInstanceFormalityPageViewModel_427_0();
        yield return instance_689_12_To_698_13_22;
        var instance_699_12_To_708_13_22 = GetContainerInstanceEmptyPageViewModel_428_0();
        yield return instance_699_12_To_708_13_22;
        var instance_709_12_To_718_13_22 = GetContainerInstanceDocumentTranslationPageViewModel_429_0();
        yield return instance_709_12_To_718_13_22;
        var instance_719_12_To_728_13_22 = GetContainerInstanceWritePageViewModel_430_0();
        yield return instance_719_12_To_728_13_22;
        var instance_729_12_To_738_13_22 = GetContainerInstanceDictionaryAndAlternativesPageViewModel_431_0();
        yield return instance_729_12_To_738_13_22;
        var instance_739_12_To_748_13_22 = GetContainerInstanceScreenCapturePageViewModel_432_0();
        yield return instance_739_12_To_748_13_22;
        var instance_749_12_To_758_13_22 = GetContainerInstanceGlossaryPageViewModel_433_0();
        yield return instance_749_12_To_758_13_22;
        var instance_759_12_To_768_13_22 = GetContainerInstanceInsertPageViewModel_434_0();
        yield return instance_759_12_To_768_13_22;
    }

    /// <summary>
    /// Yields one enricher, a new InstanceIdSentryEventEnricher per enumeration that wraps the
    /// instance id repository.
    /// </summary>
    IEnumerable<Utilities.Sentry.Logging.ISentryEventEnricher> CreateMultiIEnumerable_416_2(ConcurrentStack<object?> concurrentStack_416_0, List<object?> list_416_1) {
        var singleton_120_42 = GetContainerInstanceInstanceIdRepository_120_0();
        Utilities.Sentry.Logging.ISentryEventEnricher instance_419_16_To_423_17_22 = new InstanceIdSentryEventEnricher(singleton_120_42);
        yield return instance_419_16_To_423_17_22;
    }

    /// <summary>
    /// Yields four Sentry tag providers. The first three are new objects per enumeration; the
    /// experiments provider wraps the experiment-management getter's result. The last item comes
    /// straight from a getter.
    /// </summary>
    IEnumerable<Utilities.Sentry.Logging.ISentryEventTagProvider> CreateMultiIEnumerable_417_2(ConcurrentStack<object?> concurrentStack_417_0, List<object?> list_417_1) {
        Utilities.Sentry.Logging.ISentryEventTagProvider instance_425_16_To_429_17_22 = new OsBitsSentryEventTagEnricher();
        yield return instance_425_16_To_429_17_22;
        var singleton_163_53 = GetContainerInstanceAbManageExperiments_163_0();
        Utilities.Sentry.Logging.ISentryEventTagProvider instance_430_16_To_434_17_22 = new AbExperimentsSentryEventTagProvider(singleton_163_53);
        yield return instance_430_16_To_434_17_22;
        Utilities.Sentry.Logging.ISentryEventTagProvider instance_435_16_To_439_17_22 = new InstallerSentryTagProvider();
        yield return instance_435_16_To_439_17_22;
        var transientInstanceRoot_3134_268_22 = GetContainerInstanceTraceDataSentryEventEnricher_468_0();
        yield return transientInstanceRoot_3134_268_22;
    }

    /// <summary>
    /// Yields three extension blacklists from their getters in a fixed order.
    /// </summary>
    IEnumerable<IAssistantBlacklist> CreateMultiIEnumerable_463_2(ConcurrentStack<object?> concurrentStack_463_0, List<object?> list_463_1) {
        var singleton_519_51 = GetContainerInstanceEdgeExtensionBlacklist_519_0();
        yield return singleton_519_51;
        var singleton_520_54 = GetContainerInstanceChromeExtensionBlacklist_520_0();
        yield return singleton_520_54;
        var singleton_521_53 = GetContainerInstanceFirefoxExtensionBlacklist_521_0();
        yield return singleton_521_53;
    }

    /// <summary>
    /// Yields seven URL route configurations, each from its own getter. An enumerating caller sees
    /// write routes first and voice routes last, with each getter called only as its item is
    /// reached.
    /// </summary>
    IEnumerable<IUrlConfiguration> CreateMultiIEnumerable_504_2(ConcurrentStack<object?> concurrentStack_504_0, List<object?> list_504_1) {
        var transientInstanceRoot_2652_785_22 = GetContainerInstanceWriteRouteConfiguration_145_0();
        yield return transientInstanceRoot_2652_785_22;
        var transientInstanceRoot_2653_818_22 = GetContainerInstanceRouteConfiguration_206_0();
        yield return transientInstanceRoot_2653_818_22;
        var transientInstanceRoot_2654_833_22 = GetContainerInstanceBaseRouteConfiguration_237_0();
        yield return transientInstanceRoot_2654_833_22;
        var transientInstanceRoot_2655_756_22 = GetContainerInstanceOidcRouteConfiguration_198_0();
        yield return transientInstanceRoot_2655_756_22;
        var transientInstanceRoot_2656_827_22 = GetContainerInstanceDocTransRouteConfiguration_546_0();
        yield return transientInstanceRoot_2656_827_22;
        var transientInstanceRoot_2657_859_22 = GetContainerInstanceTextTranslatorRouteConfiguration_138_0();
        yield return transientInstanceRoot_2657_859_22;
        var transientInstanceRoot_2658_748_22 = GetContainerInstanceVoiceRouteConfiguration_547_0();
        yield return transientInstanceRoot_2658_748_22;
    }
}
