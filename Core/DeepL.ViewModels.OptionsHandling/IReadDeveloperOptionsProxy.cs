namespace DeepL.ViewModels.OptionsHandling;

/// <summary>
/// Returns developer options used for debugging.
/// </summary>
public interface IReadDeveloperOptionsProxy
{
	/// <summary>
	/// A CLI option <c>--deepl-test-browser-authentication="&lt;preconfigured_deepl_auth_cookie&gt;"</c>
	/// that allows to inject a known required authentication cookie.
	/// </summary>
	string TestBrowserAuthentication { get; }

	/// <summary>
	/// A CLI option <c>--deepl-simulate-cef-error={true|false}</c>
	/// that allows to simulate a thrown <c>TerminateException</c>
	/// (allows to check whether the backup preparation is correctly executed and all files are
	/// present).
	/// </summary>
	bool SimulateCefError { get; }

	/// <summary>
	/// A CLI option <c>--x-deepl-options="key1=value1 key2=value2 key3=value3"</c>.
	/// The options should be put into quotations if they contain whitespaces.
	/// Readers should be able to cope with unprovided keys or values (treat them as an empty string).
	/// </summary>
	string XDeepLOptions { get; }
}
