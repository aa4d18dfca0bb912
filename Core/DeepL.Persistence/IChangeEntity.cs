/*
 * Combines getting, setting and saving an entity under one read-write Entity property.
 */
namespace DeepL.Persistence;

#nullable enable

// deliberately no PublicAPI-Annotation
public interface IChangeEntity<T> : IHasGetEntity<T>, ISaveEntity<T>, IHasSetEntity<T>
{
    new T Entity { get; set; }
}
