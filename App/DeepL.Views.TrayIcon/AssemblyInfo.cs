using System.Windows;

namespace DeepL.Views.TrayIcon;

class AssemblyInfo
{
}
