namespace DeepL.Persistence;

// deliberately no PublicAPI-Annotation
public interface IResetEntity<out T> { T Reset(); }
