using DeepL.Models.OptionsHandling;

namespace DeepL.ViewModels.OptionsHandling;

/// <inheritdoc />
internal sealed class CefConfigurationHandlingProxy : ICefConfigurationHandlingProxy
{
	/// <summary>
	/// Sets and reads the <see cref="ICefConfigurationHandling" /> to store and load settings.
	/// </summary>
	public required ICefConfigurationHandling CefConfigurationHandling { get; init; }

	/// <inheritdoc />
	public string LastStartedCefVersion
	{
		// Reads and writes go straight to the stored configuration with no caching, so a value set
		// here is what the next read returns.
		get => CefConfigurationHandling.LastStartedCefVersion;
		set => CefConfigurationHandling.LastStartedCefVersion = value;
	}
}
