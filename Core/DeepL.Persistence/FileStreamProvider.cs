/*
 * Opens the named file in the access mode requested. Read needs an existing file, Write creates or
 * truncates it, and ReadWrite creates a missing file without truncating it.
 */
using System;
using System.IO;

using JetBrains.Annotations;

namespace DeepL.Persistence;

public sealed class FileStreamProvider : IStreamProvider
{
    private readonly string filename;

    public FileStreamProvider([PathReference] string filename) => this.filename = filename;

    /// <summary>
    /// Any mode other than the three listed throws ArgumentOutOfRangeException.
    /// </summary>
    public Stream GetStream(StreamModes modes) =>
            modes switch
            {
                StreamModes.Read      => new FileStream(filename, FileMode.Open,         FileAccess.Read,      FileShare.Read),
                StreamModes.Write     => new FileStream(filename, FileMode.Create,       FileAccess.Write,     FileShare.Write),
                StreamModes.ReadWrite => new FileStream(filename, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite),
                _                     => throw new ArgumentOutOfRangeException(nameof(modes))
            };
}
