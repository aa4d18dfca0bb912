/*
 * A disposable store of items that supports insert, update, upsert, listing and deletion;
 * DeleteAll can also remove the backing file.
 */
using System;
using System.Collections.Generic;

namespace DeepL.Persistence;

// deliberately no PublicAPI-Annotation
public interface IDatabaseRepository<T> : IDisposable
{
    void Open();

    void Insert(T item);

    void Update(T item);

    void UpdateOrInsert(T item);

    IList<T> SelectAll();

    void Delete(T item);

    int DeleteMany(IList<T> itemsToDelete);

    void DeleteAll(bool deleteDatabaseFile = false);
}
