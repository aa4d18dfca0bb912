/*
 * In both variants, ShowSurvey and ShowBubble are true exactly when SurveyUrl is non-null.
 */
namespace DeepL.ViewModels.Experiments
{
    public interface IDna2754
    {
        bool ShowSurvey { get; }
        string SurveyUrl { get; }
        bool ShowBubble { get; }
    }
}
