/*
 * Persists models in one LiteDB collection kept in a single database file, converting each model
 * to and from a DTO through mappings that subclasses supply. Every public operation takes the lock
 * and opens the database on first use. It then runs only if the collection was obtained: otherwise
 * writes are dropped and reads return a fallback. Dispose marks the instance unusable, after which
 * no operation reopens the file.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using DeepL.Utilities.FileSystem;
using DeepL.Utilities.Logging;

using JetBrains.Annotations;

using LiteDB;

#endregion

namespace DeepL.Persistence;

public abstract class DatabaseRepository<TDto, TModel> : IDatabaseRepository<TModel>
{
    private readonly string databaseFile;
    /// <summary>
    /// Guards database, table and isDisposed; every public member takes this lock before touching
    /// them, so the open and close sequences never interleave.
    /// </summary>
    private readonly object syncRoot = new();

    /// <summary>
    /// Null until the first successful open, and null again after a failed open, DeleteAll with
    /// file deletion, or Dispose.
    /// </summary>
    private ILiteDatabase database;
    /// <summary>
    /// A null table is how the other members tell that the database is unavailable.
    /// </summary>
    private ILiteCollection<TDto> table;

    /// <summary>
    /// Set only by Dispose and never cleared, so a disposed repository stays closed for good.
    /// </summary>
    private bool isDisposed;

    protected DatabaseRepository([PathReference] string databaseFile) => this.databaseFile = databaseFile;

    public required ILogger Logger { get; init; }

    public required IFileSystem FileSystem { get; init; }

    /// <summary>
    /// Optional, because every operation opens lazily; repeated calls do nothing while the database
    /// is open.
    /// </summary>
    public void Open()
    {
        lock (syncRoot)
            OpenWhileLocked();
    }

    private bool IsUsableWhileLocked()
    {
        if (!isDisposed)
            return true;

        Logger.Info("Did not use the database for {Type} because the repository is already disposed", typeof(TDto).Name);
        return false;
    }

    /// <summary>
    /// Returns early when database is already set, so the hooks run once per successful open. A
    /// failed open leaves database null, so the next call retries and OnBeforeOpenDatabase runs
    /// again.
    /// </summary>
    private void OpenWhileLocked()
    {
        if (!IsUsableWhileLocked())
            return;

        if (database != null)
            return;

        OnBeforeOpenDatabase();
        OpenDatabase();

        if (table != null)
            OnAfterOpenDatabase();
    }

    /// <summary>
    /// A blank password opens the file without setting Password in the connection string. On any
    /// failure the partial state is closed, so database stays null and a later call retries.
    /// IOExceptions are logged with their message only, at info level.
    /// </summary>
    private void OpenDatabase()
    {
        try
        {
            string password = DeterminePassword();
            database = new LiteDatabase(string.IsNullOrWhiteSpace(password)
                                                ? new ConnectionString { Filename = databaseFile }
                                                : new ConnectionString { Filename = databaseFile, Password = password });
            table = database.GetCollection<TDto>();
        }
        catch (Exception exception)
        {
            CloseWhileLocked();

            if (exception is IOException)
                Logger.Info("Could not open database for {Type}: {Message}", typeof(TDto).Name, exception.Message);
            else
                Logger.Warning("Could not open database for {Type}: {Exception}", typeof(TDto).Name, exception);
        }
    }

    /// <summary>
    /// Fields are cleared before disposing, so even a throwing Dispose leaves the repository
    /// closed; that exception is logged and swallowed.
    /// </summary>
    private void CloseWhileLocked()
    {
        var closingDatabase = database;
        database = null;
        table = null;

        try
        {
            closingDatabase?.Dispose();
        }
        catch (Exception exception)
        {
            Logger.Warning("Could not close database for {Type}: {Exception}", typeof(TDto).Name, exception);
        }
    }

    /// <summary>
    /// Runs the action under the lock; if the database cannot be opened, the action is skipped
    /// without any error.
    /// </summary>
    private void Write([InstantHandle] Action<ILiteCollection<TDto>> write)
    {
        lock (syncRoot)
        {
            OpenWhileLocked();
            if (table != null)
                write(table);
        }
    }

    /// <summary>
    /// The first ToList reads all DTOs out of LiteDB before ToModel maps them in memory.
    /// </summary>
    private List<TModel> SelectAllModels(ILiteCollection<TDto> collection)
        => collection.Query()
                .ToList()
                .Select(ToModel)
                .ToList();

    private TResult Read<TResult>([InstantHandle] Func<ILiteCollection<TDto>, TResult> read, TResult fallback)
    {
        lock (syncRoot)
        {
            OpenWhileLocked();
            return table != null
                    ? read(table)
                    : fallback;
        }
    }

    protected abstract TDto ToDto(TModel model);

    protected abstract TModel ToModel(TDto dto);

    /// <summary>
    /// Must return the same id LiteDB stores for the document, or Delete will not find it.
    /// </summary>
    protected abstract BsonValue GetId(TDto dto);

    public void Insert(TModel item) => Write(collection => collection.Insert(ToDto(item)));

    public void Update(TModel item) => Write(collection => collection.Update(ToDto(item)));

    public void UpdateOrInsert(TModel item) => Write(collection => collection.Upsert(ToDto(item)));

    /// <summary>
    /// A new empty list is the fallback, so callers get an empty, modifiable result when the
    /// database cannot be opened.
    /// </summary>
    public IList<TModel> SelectAll() => Read(SelectAllModels, new List<TModel>());

    /// <summary>
    /// The model is converted to a DTO only to extract its id.
    /// </summary>
    public void Delete(TModel item) => Write(collection => collection.Delete(GetId(ToDto(item))));

    /// <summary>
    /// Returns the number of items requested, not the number removed: three items with one missing
    /// still return 3, as does a call when the database is unavailable.
    /// </summary>
    public int DeleteMany(IList<TModel> itemsToDelete)
    {
        Write(collection =>
              {
                  foreach (TModel item in itemsToDelete)
                      collection.Delete(GetId(ToDto(item)));
              });
        return itemsToDelete.Count;
    }

    /// <summary>
    /// Empties the collection. With deleteDatabaseFile, it closes first so the open database
    /// releases the file, then deletes it; the next operation creates a fresh database lazily.
    /// </summary>
    public void DeleteAll(bool deleteDatabaseFile = false)
    {
        lock (syncRoot)
        {
            if (!IsUsableWhileLocked())
                return;

            OpenWhileLocked();
            table?.DeleteAll();

            if (!deleteDatabaseFile)
                return;

            CloseWhileLocked();
            FileSystem.TryDeleteFile(databaseFile);
        }
    }

    public void Dispose()
    {
        lock (syncRoot)
        {
            isDisposed = true;
            CloseWhileLocked();
        }
    }

    /// <summary>
    /// Runs inside the lock, just before the connection is created.
    /// </summary>
    protected virtual void OnBeforeOpenDatabase()
    {
        // to be overridden by subclasses
    }

    /// <summary>
    /// Runs inside the lock, and only when the collection was obtained.
    /// </summary>
    protected virtual void OnAfterOpenDatabase()
    {
        // to be overridden by subclasses
    }

    /// <summary>
    /// The default empty string makes OpenDatabase open the file without a password.
    /// </summary>
    protected virtual string DeterminePassword() => string.Empty;
}
