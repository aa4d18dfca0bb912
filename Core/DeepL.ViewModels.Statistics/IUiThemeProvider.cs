/*
 * Supplies the current UI theme as one read-only value for callers to query.
 */
namespace DeepL.ViewModels.Statistics
{
    public interface IUiThemeProvider
    {
        UiTheme UiTheme { get; }
    }
}
