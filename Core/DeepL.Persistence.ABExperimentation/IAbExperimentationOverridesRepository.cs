/*
 * Repository for A/B experiment override entities; it adds no members.
 */
namespace DeepL.Persistence.ABExperimentation;

internal interface IAbExperimentationOverridesRepository : IRepository<AbExperimentationOverridesEntity>
{
}
