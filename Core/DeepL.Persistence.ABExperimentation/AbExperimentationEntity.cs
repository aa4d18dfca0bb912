/*
 * Plain data records that hold A/B experiment state and user overrides in the shape that is
 * written to and read from storage. The persistence classes turn them into model objects and back.
 * Lists default to empty, so a new record never has a null collection.
 */
using System.Collections.Generic;
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.ABExperimentation;

namespace DeepL.Persistence.ABExperimentation;

internal record AbExperimentationEntity
{
    public int SchemaVersion { get; set; }

    public IReadOnlyList<AbExperimentationInstanceEntity> Experiments { get; set; } = [];
}

internal record AbExperimentationInstanceEntity
{
    public int Id { get; set; }

    public string Name { get; set; } = "";

    public AbVariant Variant { get; set; }

    public int Breakout { get; set; }

    public AbExperimentType Type { get; set; }
}

internal record AbExperimentationOverridesEntity
{
    public int SchemaVersion { get; set; }

    public IReadOnlyList<AbExperimentationOverrideEntity> Overrides { get; set; } = [];
}

internal record AbExperimentationOverrideEntity
{
    public string Name { get; set; } = "";
    public int Id { get; set; } = -1;
    public AbVariant Variant { get; set; }
}
