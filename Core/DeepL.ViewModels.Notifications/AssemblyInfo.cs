using System.Diagnostics.CodeAnalysis;

namespace DeepL.ViewModels.Notifications;

[ExcludeFromCodeCoverage]
internal class AssemblyInfo { }
