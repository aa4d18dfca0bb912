/*
 * Builds a fixed set of app-identifying HTTP headers once from app info and returns the same
 * read-only dictionary to every caller.
 */
using DeepL.Models.App;
using DeepL.Utilities.DI;
using DeepL.Utilities.Extensions;
using System.Collections.ObjectModel;

namespace DeepL.Models.RequestHeader;

internal class CommonRequestHeaderProvider : ICommonRequestHeaderProvider {

    private readonly ReadOnlyDictionary<string, string> commonRequestHeaders;

    public CommonRequestHeaderProvider(IAppInfo appInfo) {
        // Values are captured at construction, so later changes in app info are not reflected, and
        // the device header is always an empty string.
        commonRequestHeaders = new(new Dictionary<string, string> {
            { "x-app-os-name", "Windows" },
            { "x-app-os-version", appInfo.OsVersion },
            { "x-app-version", appInfo.Version.ToSemanticVersionString() },
            { "x-app-build", appInfo.CommitHash },
            { "x-app-device", string.Empty },
            { "x-app-instance-id", appInfo.InstanceId.ToString() }
        });
    }

    public IReadOnlyDictionary<string, string> GetCommonRequestHeaders() {
        return commonRequestHeaders;
    }
}
