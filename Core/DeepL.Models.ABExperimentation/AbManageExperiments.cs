using System.Collections.Immutable;
using DeepL.Models.InstanceId;
using DeepL.Utilities.ABExperimentation;
using DeepL.Utilities.Logging;

namespace DeepL.Models.ABExperimentation;

internal sealed class AbManageExperiments(
    IAbExperimentationPersistence persistence,
    IAbExperimentationOverwritePersistence overwritePersistence,
    IAbExperimentationRpc rpc,
    IAbExperimentFactory experimentFactory,
    IInstanceIdRepository instanceIdRepository,
    ILogger logger) : IAbManageExperiments
{
    private IImmutableList<IAbExperiment> experiments = persistence.Load();

    /// <summary>
    /// An override sets the variant of the experiment of its name, or adds an experiment.
    /// </summary>
    public IImmutableList<IAbExperiment> ExperimentsInApp =>
        overwritePersistence.Load().Aggregate(experiments, (current, overwrite) =>
            current.FirstOrDefault(e => e.Name.Equals(overwrite.Name, StringComparison.OrdinalIgnoreCase)) is { } experiment
                ? current.Replace(experiment, experimentFactory.Create(experiment.Id, experiment.Name, overwrite.Variant, experiment.Breakout, experiment.Type))
                : current.Add(experimentFactory.Create(overwrite.Id, overwrite.Name, overwrite.Variant, 0, AbExperimentType.Experiment)));

    /// <summary>
    /// Sends the stored experiments, then stores and uses what comes back; when the service can't
    /// be reached the stored ones stay.
    /// </summary>
    public async Task FetchExperimentsAsync()
    {
        try
        {
            IImmutableList<IAbExperiment> fetched = await rpc.GetExperimentsAsync(experiments, instanceIdRepository.Id).ConfigureAwait(false);
            persistence.Save(fetched);
            experiments = fetched;
        }
        catch (Exception exception)
        {
            logger.Warning("Could not fetch experiments, keeping the stored ones: {Exception}", exception);
        }
    }
}
