/*
 * Writes an entity to a stream and reads one back; the read result type is nullable.
 */
#region Using Directives

using System.IO;

#endregion

#nullable enable

namespace DeepL.Persistence;

// deliberately no PublicAPI-Annotation
public interface ISerializer
{
    void Serialize<T>(T entity, Stream stream);

    T? Deserialize<T>(Stream stream);
}
