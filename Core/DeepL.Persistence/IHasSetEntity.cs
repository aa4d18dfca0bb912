namespace DeepL.Persistence;

#nullable enable

// deliberately no PublicAPI-Annotation
public interface IHasSetEntity<in T> { T Entity { set; } }
