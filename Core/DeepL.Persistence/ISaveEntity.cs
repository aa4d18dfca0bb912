namespace DeepL.Persistence;

#nullable enable

// deliberately no PublicAPI-Annotation
public interface ISaveEntity<in T> : IHasSetEntity<T> { void Save(); }
