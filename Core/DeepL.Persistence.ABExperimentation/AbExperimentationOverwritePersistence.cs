/*
 * Turns stored override records into override objects and back. Load reads the repository's
 * current record and builds one object per entry through the injected factory, in stored order.
 * Save puts in a new record built from the given list, then asks the repository to persist it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.ABExperimentation;

namespace DeepL.Persistence.ABExperimentation;
internal class AbExperimentationOverwritePersistence : IAbExperimentationOverwritePersistence
{
    private readonly IAbExperimentationOverridesRepository repository;
    private readonly Func<string, int, AbVariant, IAbExperimentOverwrite> experimentOverwriteFactory;

    public AbExperimentationOverwritePersistence(
        IAbExperimentationOverridesRepository repository,
        Func<string, int, AbVariant, IAbExperimentOverwrite> experimentOverwriteFactory)
    {
        this.repository = repository;
        this.experimentOverwriteFactory = experimentOverwriteFactory;
    }
    public IList<IAbExperimentOverwrite> Load()
    {
        return repository.Entity.Overrides
            .Select(o => experimentOverwriteFactory(o.Name, o.Id, o.Variant))
            .ToList();
    }

    public void Save(IList<IAbExperimentOverwrite> overrides)
    {
        // The whole record is replaced, not merged, so any stored entry missing from the list is
        // dropped. SchemaVersion is not set and keeps the int default of 0.
        repository.Entity = new AbExperimentationOverridesEntity()
        {
            Overrides =
                overrides.Select(overwrite => new AbExperimentationOverrideEntity
                    { Name = overwrite.Name, Id = overwrite.Id, Variant = overwrite.Variant }).ToList()
        };
        repository.Save();
    }
}
