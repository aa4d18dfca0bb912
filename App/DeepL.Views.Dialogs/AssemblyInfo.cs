using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ViewsDialogs.Tests")]
[assembly: InternalsVisibleTo("DynamicProxyGenAssembly2")]

namespace DeepL.Views.Dialogs;

internal class AssemblyInfo
{
}
