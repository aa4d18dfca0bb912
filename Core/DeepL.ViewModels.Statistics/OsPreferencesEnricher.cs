/*
 * Sets every statistic's accessibility text scaling factor to the fixed value 1.
 */
using DeepL.Models.Statistics;

namespace DeepL.ViewModels.Statistics;

internal class OsPreferencesEnricher : IStatisticEnricher
{
	public void Enrich(Statistic statistic) => statistic.ClientInformation.AccessibilityTextScalingFactor = 1;
}
