/*
 * Holds one entity of type T and moves it to and from a stream through an injected provider and
 * serializer. Loading opens the stream read-write, seeds an empty stream with an empty JSON
 * object, deserializes, and passes the result through a migration hook before assigning Entity.
 * Load and Save log failures instead of throwing, so Entity is left unchanged when loading fails.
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

#endregion

#nullable enable

namespace DeepL.Persistence;

[PublicAPI]
public abstract class RepositoryBase<T> : IRepository<T>
{
    private readonly IStreamProvider streamProvider;
    private readonly ISerializer serializer;
    private readonly ILogger logger;

    protected RepositoryBase(IStreamProvider streamProvider, ISerializer serializer, ILogger logger)
    {
        this.streamProvider = streamProvider;
        this.serializer = serializer;
        this.logger = logger;
    }

    public abstract T Entity { get; set; }

    /// <summary>
    /// Receives whatever the serializer returned; override it to transform loaded data before it
    /// becomes Entity.
    /// </summary>
    protected virtual T MigrationStep(T loadedEntity) => loadedEntity;

    internal void LoadCore()
    {
        // With FileStreamProvider, ReadWrite creates a missing file rather than throwing.
        using (Stream stream = streamProvider.GetStream(StreamModes.ReadWrite))
        {
            // Must precede deserialization so a newly created, empty file parses as an empty
            // object.
            InitializeStream(stream);
            Entity = MigrationStep(serializer.Deserialize<T>(stream));
        }
    }

    internal void SaveCore()
    {
        // With FileStreamProvider, Write truncates the file, so shorter JSON leaves no trailing
        // bytes from the previous content.
        using (Stream stream = this.streamProvider.GetStream(StreamModes.Write))
            serializer.Serialize(Entity, stream);
    }

    /// <summary>
    /// Expected data and I/O errors are logged as warnings and all others as errors; none propagate
    /// to the caller.
    /// </summary>
    public virtual void Load()
    {
        try
        {
            LoadCore();
        }
        catch (Exception exception) when (exception is InvalidDataException        or
                                                      UnauthorizedAccessException  or
                                                      IOException                  or
                                                      JsonReaderException)
        {
            this.logger.Warning("Exception during loading options: {Exception}", exception);
        }
        catch (Exception exception)
        {
            this.logger.Error("Exception during loading options: {Exception}", exception);
        }
    }

    /// <summary>
    /// Access, JSON writing and I/O errors are warnings and everything else is an error; no
    /// exception escapes.
    /// </summary>
    public virtual void Save()
    {
        try
        {
            SaveCore();
        }
        catch (UnauthorizedAccessException exception)
        {
            this.logger.Warning("Exception during saving options: {Exception}", exception);
        }
        catch (JsonWriterException exception)
        {
            this.logger.Warning("Exception during saving options: {Exception}", exception);
        }
        catch (IOException exception)
        {
            this.logger.Warning("Exception during saving options: {Exception}", exception);
        }
        catch (Exception exception)
        {
            this.logger.Error("Exception during saving options: {Exception}", exception);
        }
    }

    private static void InitializeStream(Stream stream)
    {
        // Checking CanSeek first avoids reading Length on a stream that does not support it; a
        // non-empty stream is left as it is.
        if (!stream.CanSeek || stream.Length != 0)
            return;

        byte[] bytes = Encoding.UTF8.GetBytes("{}");
        stream.Write(bytes, 0, bytes.Length);
        stream.Flush();
        // Rewinding to position 0 lets the deserializer read the two bytes just written.
        stream.Seek(0, SeekOrigin.Begin);
    }
}
