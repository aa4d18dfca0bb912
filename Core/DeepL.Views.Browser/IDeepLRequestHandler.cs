namespace DeepL.Views.Browser;

/// <summary>
/// Handles the requests of the embedded browser.
/// </summary>
public interface IDeepLRequestHandler
{
}
