/*
 * Turns the UI theme reported by the injected provider into the statistics model's user theme,
 * reading the provider again on every property access.
 */
using DeepL.Models.Statistics;
using DeepL.Models.Statistics.Enricher;

namespace DeepL.ViewModels.Statistics
{
    internal class UserThemeProvider : IUserThemeProvider
    {
        private readonly IUiThemeProvider uiThemeProvider;

        public UserUiTheme UserUiTheme
        {
            get
            {
                switch (uiThemeProvider.UiTheme)
                {
                    case UiTheme.Light: return UserUiTheme.Light;
                    case UiTheme.Dark:  return UserUiTheme.Dark;
                    // Unknown, and any other value that is neither Light nor Dark, maps to
                    // Default.
                    default:            return UserUiTheme.Default;
                }
            }
        }

        public UserThemeProvider(IUiThemeProvider uiThemeProvider)
        {
            this.uiThemeProvider = uiThemeProvider;
        }
    }
}
