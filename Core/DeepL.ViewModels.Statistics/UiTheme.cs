/*
 * Lists the UI themes; Unknown is zero, so it is the enum's default value.
 */
namespace DeepL.ViewModels.Statistics
{
    public enum UiTheme
    {
        Unknown = 0,
        Light,
        Dark
    }
}
