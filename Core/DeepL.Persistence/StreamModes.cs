/*
 * Flags choosing read, write or both access for a requested stream; None cannot be referenced.
 */
using System;

namespace DeepL.Persistence;

[Flags]
public enum StreamModes
{
#pragma warning disable 612
    [Obsolete("not supported", error: true)]
    None = 0,
#pragma warning restore 612
    Read      = 1 << 0,
    Write     = 1 << 1,
    ReadWrite = Read | Write
}
