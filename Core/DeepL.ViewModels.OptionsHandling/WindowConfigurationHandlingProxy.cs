using DeepL.Models.OptionsHandling;

namespace DeepL.ViewModels.OptionsHandling;

/// <inheritdoc />
internal class WindowConfigurationHandlingProxy(IWindowConfigurationHandling windowConfigurationHandling)
	: IWindowConfigurationHandlingProxy
{
	/// <inheritdoc />
	public bool IsMinimized => windowConfigurationHandling.LastWindowState == MainWindowState.Minimized;

	/// <inheritdoc />
	public bool IsMaximized => windowConfigurationHandling.LastWindowState == MainWindowState.Maximized;
}
