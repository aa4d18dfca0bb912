namespace DeepL.Utilities
{
    public interface IReadable<out T>
    {
        T Value { get; }
    }

    /// <summary>
    /// A value that its owner sets and others only read.
    /// </summary>
    public sealed class ReadableValue<T> : IReadable<T>
    {
        public T Value { get; set; } = default!;
    }
}

namespace DeepL.Utilities.Geometry
{
    public sealed class Size(double width, double height)
    {
        public static Size Empty { get; } = new(0, 0);

        public double Width { get; } = width;

        public double Height { get; } = height;
    }
}

namespace DeepL.Utilities.Constants
{
    public static class AppConstants
    {
        public const string AppName = "DeepL";
    }
}

namespace DeepL.Utilities.ABExperimentation
{
    /// <summary>
    /// The service's variant 1 is the control and 2 the treatment; each has two names.
    /// </summary>
    public enum AbVariant
    {
        Control = 1,
        ControlGroup = Control,
        Treatment = 2,
        Treatment2 = Treatment
    }

    public enum AbExperimentType
    {
        Experiment,
        RateOpenApp,
        RateCloseApp,
        GameDay
    }
}
