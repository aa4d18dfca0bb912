using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Persistence.Test")]

namespace DeepL.Persistence;

internal class AssemblyInfo { }
