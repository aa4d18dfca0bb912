/*
 * Turns stored A/B experiment records into experiment objects and back. Load maps each stored
 * entry through the experiment factory into an immutable list that keeps the stored order, and an
 * empty store gives an empty list.
 */
using System.Collections.Immutable;
using System.Linq;
using DeepL.Models.ABExperimentation;

namespace DeepL.Persistence.ABExperimentation;
internal class AbExperimentationPersistence : IAbExperimentationPersistence
{
    private readonly IAbExperimentationRepository repository;
    private readonly IAbExperimentFactory experimentFactory;

    public AbExperimentationPersistence(
        IAbExperimentationRepository repository,
        IAbExperimentFactory experimentFactory)
    {
        this.repository = repository;
        this.experimentFactory = experimentFactory;
    }

    public IImmutableList<IAbExperiment> Load()
    {
        return repository.Entity.Experiments
            .Select(e => experimentFactory.Create(e.Id, e.Name, e.Variant, e.Breakout, e.Type))
            .ToImmutableList();
    }

    public void Save(IImmutableList<IAbExperiment> experiments)
    {
        // The whole stored record is replaced by one built from the given list before saving, so
        // saving an empty list clears every stored experiment. SchemaVersion is left at 0.
        repository.Entity = new AbExperimentationEntity
        {
            Experiments = experiments.Select(e => new AbExperimentationInstanceEntity
            {
                Id = e.Id,
                Name = e.Name,
                Variant = e.Variant,
                Breakout = e.Breakout,
                Type = e.Type
            }).ToList()
        };

        repository.Save();
    }
}
