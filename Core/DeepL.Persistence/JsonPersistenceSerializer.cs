/*
 * Reads and writes entities as JSON using Newtonsoft.Json. Reading logs and skips individual
 * property errors but rejects a null overall result, and it leaves the caller's stream open.
 * Writing closes the stream when the writers are disposed.
 */
#region Using Directives

using System;
using System.IO;
using System.Text;

using DeepL.Persistence;
using DeepL.Utilities.DI;
using DeepL.Utilities.Logging;

using JetBrains.Annotations;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

#endregion

#nullable enable

namespace DeepL.Persistence;

[UsedImplicitly]
public sealed class JsonPersistenceSerializer : ISerializer, IContainerInstance
{
    private static readonly Encoding encoding = Encoding.UTF8;

    /// <summary>
    /// 65536 bytes is a 64 KiB read buffer.
    /// </summary>
    private static readonly Int32 bufferSize = 65536;

    private readonly ILogger logger;

    public JsonPersistenceSerializer(ILogger logger) => this.logger = logger;

    [ContractAnnotation("=> notnull")]
    public T? Deserialize<T>(Stream stream)
    {
        // leaveOpen keeps the caller's stream usable after the reader is disposed.
        using (var reader = new StreamReader(stream: stream, encoding: encoding, detectEncodingFromByteOrderMarks: false, bufferSize: bufferSize, leaveOpen: true))
        using (var jsonTextReader = new JsonTextReader(reader))
        {
            var serializer = new JsonSerializer();
            // Marking each error handled lets deserialization continue past a bad member instead
            // of throwing.
            serializer.Error +=
                    (_, args) =>
                    {
                        logger.Warning("Skipping unresolvable JSON property at '{Path}': {Error}", args.ErrorContext.Path,
                                       args.ErrorContext.Error.Message);
                        args.ErrorContext.Handled = true;
                    };


            // A null result, such as a document holding only null, becomes InvalidDataException,
            // so this method never returns null despite the T? signature.
            return serializer.Deserialize<T>(jsonTextReader) ?? throw new InvalidDataException();
        }
    }

    public void Serialize<T>(T entity, Stream stream)
    {
        // Without leaveOpen, disposing this StreamWriter also closes the passed stream.
        using (var writer = new StreamWriter(stream))
        using (var jsonTextWriter = new JsonTextWriter(writer))
        {
            var serializer = new JsonSerializer();
            // VersionConverter writes System.Version values as strings such as "1.2.3".
            serializer.Converters.Add(new VersionConverter());
            serializer.Serialize(jsonTextWriter, entity);
        }
    }
}
