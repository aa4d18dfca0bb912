namespace DeepL.Utilities.DI;

/// <summary>
/// Marks a class that the composition root creates.
/// </summary>
public interface IContainerInstance
{
}

public enum Lifetime
{
    Transient,
    Singleton
}

/// <summary>
/// Describes how a class is registered; the hand-written composition root reads none of it.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class ComponentAttribute(Lifetime lifetime = Lifetime.Transient, bool ignoreUiChecks = false) : Attribute
{
    public Lifetime Lifetime { get; } = lifetime;

    public bool IgnoreUiChecks { get; } = ignoreUiChecks;
}

/// <summary>
/// Marks a generic class that is built for every closed form of <typeparamref name="T" />.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class AutoConstructedAttribute<T> : Attribute
{
}
