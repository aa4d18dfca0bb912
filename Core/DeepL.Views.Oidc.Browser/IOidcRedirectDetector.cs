/*
 * Adds an observable stream of strings to the request handler contract.
 */
using System;

namespace DeepL.Views.Oidc.Browser;

public interface IOidcRedirectDetector : DeepL.Views.Browser.IDeepLRequestHandler
{
    IObservable<string> ObserveRedirects { get; }
}
