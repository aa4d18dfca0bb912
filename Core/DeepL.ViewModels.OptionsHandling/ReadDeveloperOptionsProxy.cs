using DeepL.Models.OptionsHandling;
using DeepL.Utilities.DI;

namespace DeepL.ViewModels.OptionsHandling;

/// <inheritdoc />
internal sealed class ReadDeveloperOptionsProxy(IReadDeveloperOptions readDeveloperOptions)
	: IReadDeveloperOptionsProxy, IContainerInstance
{
	/// <inheritdoc />
	public string TestBrowserAuthentication => readDeveloperOptions.TestBrowserAuthentication;

	/// <inheritdoc />
	public bool SimulateCefError => readDeveloperOptions.SimulateCefError;

	/// <inheritdoc />
	public string XDeepLOptions => readDeveloperOptions.XDeepLOptions;
}
