namespace DeepL.ViewModels.OptionsHandling;

/// <summary>
/// Handles the settings, affecting the initial cef configuration.
/// </summary>
public interface ICefConfigurationHandlingProxy
{
	/// <summary>
	/// The latest CEF version used to start and initialize the CEF browser.
	/// </summary>
	string LastStartedCefVersion { get; set; }
}
