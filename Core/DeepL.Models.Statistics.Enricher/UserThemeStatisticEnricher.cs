/*
 * Writes the theme the provider reports at that moment into the statistic, replacing any earlier
 * value.
 */
namespace DeepL.Models.Statistics.Enricher;

public interface IUserThemeProvider
{
    UserUiTheme UserUiTheme { get; }
}

public sealed class UserThemeStatisticEnricher(IUserThemeProvider userThemeProvider) : IStatisticEnricher
{
    public void Enrich(Statistic statistic) => statistic.ClientInformation.UiTheme = userThemeProvider.UserUiTheme;
}
