namespace DeepL.Persistence;

#nullable enable

// deliberately no PublicAPI-Annotation
public interface IHasGetEntity<out T> { T Entity { get; } }
