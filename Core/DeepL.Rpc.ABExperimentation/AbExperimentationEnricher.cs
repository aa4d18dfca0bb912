/*
 * Stamps each statistic with the id, variant and breakout of every experiment the experiment
 * manager currently reports.
 */
using System.Linq;

using DeepL.Models.ABExperimentation;
using DeepL.Models.Statistics;

namespace DeepL.Rpc.ABExperimentation {
    public sealed class AbExperimentationEnricher : IStatisticEnricher {
        private readonly IAbManageExperiments manageExperiments;

        public AbExperimentationEnricher(IAbManageExperiments manageExperiments)
            => this.manageExperiments = manageExperiments;

        public void Enrich(Statistic statistic) {
            // Assigns a new list on each call and replaces any earlier value; with no experiments
            // the list is empty rather than null.
            statistic.ActiveExperiments = manageExperiments.ExperimentsInApp
                .Select(experiment => new AbExperimentInformation(
                    experiment.Id,
                    experiment.Variant,
                    experiment.Breakout
                ))
                .ToList();
        }
    }
}
