using System.Globalization;

namespace DeepL.ViewModels.OptionsHandling;

/// <summary>
/// Handles instance internal <see cref="CultureInfo" />.
/// </summary>
public interface IInstancePreferencesHandlingProxy
{
	/// <summary>
	/// The ui <see cref="CultureInfo" /> that has been selected by the user
	/// in settings, or the parameters.
	/// <see langword="null" /> if none was selected.
	/// </summary>
	CultureInfo SelectedUiLanguage { get; set; }
}
