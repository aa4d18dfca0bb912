using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ModelsTests")]
[assembly: InternalsVisibleTo("UiTests")]
namespace DeepL.Models;

internal class AssemblyInfo;
