using System.Collections.Immutable;
using DeepL.Utilities.ABExperimentation;

namespace DeepL.Models.ABExperimentation;

public interface IAbExperiment
{
    int Id { get; }

    string Name { get; }

    AbVariant Variant { get; }

    int Breakout { get; }

    AbExperimentType Type { get; }
}

public interface IAbExperimentFactory
{
    IAbExperiment Create(int id, string name, AbVariant variant, int breakout, AbExperimentType type);
}

/// <summary>
/// A variant that the user set for an experiment, which wins over the assigned one.
/// </summary>
public interface IAbExperimentOverwrite
{
    string Name { get; }

    int Id { get; }

    AbVariant Variant { get; }
}

public interface IAbExperimentationPersistence
{
    IImmutableList<IAbExperiment> Load();

    void Save(IImmutableList<IAbExperiment> experiments);
}

public interface IAbExperimentationOverwritePersistence
{
    IList<IAbExperimentOverwrite> Load();

    void Save(IList<IAbExperimentOverwrite> overrides);
}

public interface IAbExperimentationRpc
{
    /// <summary>
    /// Sends the local experiments and returns those that the service assigns to this instance.
    /// </summary>
    Task<IImmutableList<IAbExperiment>> GetExperimentsAsync(IImmutableList<IAbExperiment> localExperiments, Guid instanceId);
}

public interface IAbFlagSystem
{
    AbVariant DetermineExperimentVariant(string experimentName);
}

public interface IAbManageExperiments
{
    /// <summary>
    /// The stored experiments with the stored overrides applied.
    /// </summary>
    IImmutableList<IAbExperiment> ExperimentsInApp { get; }
}

public sealed record AbExperimentInformation(int Id, AbVariant Variant, int Breakout);

public sealed record AbExperiment(int Id, string Name, AbVariant Variant, int Breakout, AbExperimentType Type) : IAbExperiment;

public sealed class AbExperimentFactory : IAbExperimentFactory
{
    public IAbExperiment Create(int id, string name, AbVariant variant, int breakout, AbExperimentType type) =>
        new AbExperiment(id, name, variant, breakout, type);
}

public sealed record AbExperimentOverwrite(string Name, int Id, AbVariant Variant) : IAbExperimentOverwrite;
