using DeepL.Models.ABExperimentation;
using DeepL.Utilities.Geometry;

namespace DeepL.Models.Statistics
{
    /// <summary>
    /// A usage record; the enrichers fill in its client information and experiments before it is
    /// sent.
    /// </summary>
    public abstract class Statistic
    {
        public bool ShouldBeSent { get; set; } = true;

        public ClientInformation ClientInformation { get; } = new();

        public IReadOnlyList<AbExperimentInformation> ActiveExperiments { get; set; } = [];
    }

    public sealed class ClientInformation
    {
        public double AccessibilityTextScalingFactor { get; set; }

        public ResolutionInformation ResolutionInformation { get; } = new();

        public UserUiTheme UiTheme { get; set; }
    }

    public sealed class ResolutionInformation
    {
        public Size ScreenInfo { get; set; } = Size.Empty;

        public Size WindowInfo { get; set; } = Size.Empty;
    }

    public enum UserUiTheme
    {
        Default,
        Light,
        Dark
    }

    public interface IStatisticEnricher
    {
        void Enrich(Statistic statistic);
    }

    public interface IStatisticSender
    {
        void SendStatisticInBackground(Statistic statistic);
    }

    public interface IStatisticSenderFactory
    {
        IStatisticSender Create();
    }
}

namespace DeepL.Models.Statistics.Enricher
{
    public interface IUserThemeProvider
    {
        UserUiTheme UserUiTheme { get; }
    }

    public sealed class UserThemeStatisticEnricher(IUserThemeProvider userThemeProvider) : IStatisticEnricher
    {
        public void Enrich(Statistic statistic) => statistic.ClientInformation.UiTheme = userThemeProvider.UserUiTheme;
    }
}

namespace DeepL.Models.Statistics.Domain
{
    /// <summary>
    /// The program was opened, from the named process when one is known.
    /// </summary>
    public sealed class OpenedStatistic(string? process) : Statistic
    {
        public DateTimeOffset Time { get; init; } = DateTimeOffset.Now;

        public string? Process { get; } = process;
    }

    public sealed class ClosedStatistic : Statistic
    {
        public DateTimeOffset Time { get; init; } = DateTimeOffset.Now;

        public string? Process { get; set; }

        public ClosedStatistic Clone() => new() { Time = Time, Process = Process, ShouldBeSent = ShouldBeSent };
    }

    public sealed class SystemNotificationStatistic(SystemNotificationStatistic.Action action, string notificationType) : Statistic
    {
        public enum Action
        {
            Shown,
            Clicked
        }

        public Action UserAction { get; } = action;

        public string NotificationType { get; } = notificationType;
    }
}
