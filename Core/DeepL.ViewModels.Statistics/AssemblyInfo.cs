using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests.Main")]
[assembly: InternalsVisibleTo("Tests.BrowserExtension.KpMonitor")]

namespace DeepL.ViewModels.Statistics;

internal class AssemblyInfo
{
}
