namespace DeepL.Models.RequestHeader;

/// <summary>
/// Headers are attached to every service request.
/// </summary>
public interface ICommonRequestHeaderProvider {

    /// <summary>
    /// Map with key-value pairs where key is header name and value is the header value.
    /// </summary>
    IReadOnlyDictionary<string, string> GetCommonRequestHeaders();
}
