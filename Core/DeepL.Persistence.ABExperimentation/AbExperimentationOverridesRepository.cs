/*
 * Repository for the stored overrides record, bound through the stream-provider factory to the
 * overrides file path from the app paths. Entity starts empty, and the constructor calls Load so
 * stored contents are read at construction.
 */
using System;
using DeepL.Models.App;
using DeepL.Utilities.DI;
using DeepL.Utilities.Logging;

namespace DeepL.Persistence.ABExperimentation;

internal sealed class AbExperimentationOverridesRepository : RepositoryBase<AbExperimentationOverridesEntity>, IAbExperimentationOverridesRepository, IContainerInstance
{
    public override AbExperimentationOverridesEntity Entity { get; set; } = new();

    public AbExperimentationOverridesRepository(IAppSpecificPaths appSpecificPaths, Func<string, IStreamProvider> streamProviderFactory, ISerializer serializer, ILogger logger)
        : base(streamProviderFactory(appSpecificPaths.AbExperimentationOverridesFile), serializer, logger)
    {
        Load();
    }
}
