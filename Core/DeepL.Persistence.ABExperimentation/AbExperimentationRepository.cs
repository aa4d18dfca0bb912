/*
 * Repository for the stored experiments record, bound to the experiment file path from the app
 * paths. Entity starts empty, and the constructor calls Load so stored data is read at
 * construction.
 */
using System;
using DeepL.Models.App;
using DeepL.Utilities.DI;
using DeepL.Utilities.Logging;

namespace DeepL.Persistence.ABExperimentation;

internal sealed class AbExperimentationRepository : RepositoryBase<AbExperimentationEntity>, IAbExperimentationRepository, IContainerInstance
{
    public override AbExperimentationEntity Entity { get; set; } = new();

    public AbExperimentationRepository(IAppSpecificPaths appSpecificPaths, Func<string, IStreamProvider> streamProviderFactory, ISerializer serializer, ILogger logger)
        : base(streamProviderFactory(appSpecificPaths.AbExperimentationFile), serializer, logger)
    {
        Load();
    }
}
