namespace DeepL.Persistence;

#nullable enable

// deliberately no PublicAPI-Annotation
public interface IRepository<T> : IChangeEntity<T>, ILoadEntity<T>
{
}
