using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ViewModels.Tests")]
[assembly: InternalsVisibleTo("DeepL")]

namespace DeepL.ViewModels.OptionsHandling;

internal class AssemblyInfo
{
}
