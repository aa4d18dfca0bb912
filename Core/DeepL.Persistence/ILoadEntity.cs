namespace DeepL.Persistence;

#nullable enable

// deliberately no PublicAPI-Annotation
public interface ILoadEntity<out T> : IHasGetEntity<T> { void Load(); }
