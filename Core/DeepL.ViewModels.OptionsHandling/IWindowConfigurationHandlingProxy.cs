namespace DeepL.ViewModels.OptionsHandling;

/// <summary>
/// Handles the main window configuration settings
/// </summary>
public interface IWindowConfigurationHandlingProxy
{
	/// <summary>
	/// Returns whether the main window is minimized or not.
	/// </summary>
	bool IsMinimized { get; }

	/// <summary>
	/// Returns whether the main window is maximized or not
	/// </summary>
	bool IsMaximized { get; }
}
