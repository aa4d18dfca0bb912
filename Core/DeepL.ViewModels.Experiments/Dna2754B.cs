/*
 * Variant B offers a survey whose link depends on the current UI culture and on the login state.
 * SurveyUrl maps the current culture, or else its parent culture, to a base URL and appends fixed
 * fragment data. ShowSurvey and ShowBubble are true exactly when that lookup succeeds. Each read
 * recomputes the URL, so the result follows later culture or login changes.
 */
using DeepL.Models.Account;
using DeepL.Models.Localization;
using DeepL.Utilities.Culture;
using System.Collections.Generic;
using System.Globalization;

namespace DeepL.ViewModels.Experiments
{
    public class Dna2754B : IDna2754
    {
        private const string systemParameter = "Windows";

        private static readonly string germanSurveyUrl = "https://survey.example/to/german-survey";
        private static readonly string englishSurveyUrl = "https://survey.example/to/english-survey";
        private static readonly string japaneseSurveyUrl = "https://survey.example/to/japanese-survey";

        /// <summary>
        /// The three English cultures share one URL. A culture that is missing here, and whose
        /// parent is also missing, gets a null SurveyUrl and no survey.
        /// </summary>
        private static readonly IDictionary<CultureInfo, string> surveyBaseUrls = new Dictionary<CultureInfo, string>
        {
            [CultureInfos.English] = englishSurveyUrl,
            [CultureInfos.EnglishGb] = englishSurveyUrl,
            [CultureInfos.EnglishUs] = englishSurveyUrl,
            [CultureInfos.German] = germanSurveyUrl,
            [CultureInfos.Japanese] = japaneseSurveyUrl
        };

        private readonly ICurrentCultureInfo currentCultureInfo;
        private readonly ILoginFacade loginFacade;

        public Dna2754B(
            ICurrentCultureInfo currentCultureInfo,
            ILoginFacade loginFacade)
        {
            this.currentCultureInfo = currentCultureInfo;
            this.loginFacade = loginFacade;
        }

        public bool ShowSurvey => SurveyUrl != null;

        public string SurveyUrl
        {
            get
            {
                if (!surveyBaseUrls.TryGetValue(currentCultureInfo.CurrentCulture, out var baseUrl))
                {
                    // This is the fallback for a culture with no entry of its own. If its Parent
                    // is listed, the parent's URL is used; otherwise the result is null.
                    if (!surveyBaseUrls.TryGetValue(currentCultureInfo.CurrentCulture.Parent, out baseUrl))
                    {
                        return null;
                    }
                    return BuildSurveyUrl(baseUrl);
                }
                return BuildSurveyUrl(baseUrl);
            }
        }

        private string BuildSurveyUrl(string baseUrl)
        {
            // pro is 1 when the current user is logged in and 0 otherwise. For example, a
            // logged-in user gets the base URL followed by #system=Windows&pro=1.
            var isPro = loginFacade.CurrentUser.IsLoggedIn ? "1" : "0";
            return $"{baseUrl}#system={systemParameter}&pro={isPro}";
        }

        /// <summary>
        /// Like ShowSurvey, this calls SurveyUrl again rather than caching it, so the culture
        /// lookup runs again.
        /// </summary>
        public bool ShowBubble => SurveyUrl != null;
    }
}
