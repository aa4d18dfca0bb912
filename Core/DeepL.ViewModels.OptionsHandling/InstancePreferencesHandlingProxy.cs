/*
 * Forwards reads and writes of the selected UI culture straight to the injected instance
 * preferences handler, keeping no state of its own.
 */
using System.Globalization;
using DeepL.Models.OptionsHandling;

namespace DeepL.ViewModels.OptionsHandling;

/// <inheritdoc />
internal sealed class InstancePreferencesHandlingProxy(IInstancePreferencesHandling instancePreferencesHandling)
	: IInstancePreferencesHandlingProxy
{
	/// <inheritdoc />
	public CultureInfo SelectedUiLanguage
	{
		get => instancePreferencesHandling.SelectedUiLanguage;
		set => instancePreferencesHandling.SelectedUiLanguage = value;
	}
}
