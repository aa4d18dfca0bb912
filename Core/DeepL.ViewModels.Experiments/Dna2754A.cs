/*
 * Variant A has no survey: SurveyUrl is null, and ShowSurvey and ShowBubble are both false.
 */
namespace DeepL.ViewModels.Experiments
{
    public class Dna2754A : IDna2754
    {
        public bool ShowSurvey => false;

        public string SurveyUrl => null;

        public bool ShowBubble => false;
    }
}
