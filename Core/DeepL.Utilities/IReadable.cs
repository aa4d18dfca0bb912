namespace DeepL.Utilities;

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
