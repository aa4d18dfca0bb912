/*
 * Hosts the tray popup's markup and uses the tray icon view model as its DataContext.
 */
using DeepL.ViewModels.TrayIcon;
using System.Windows.Controls;

namespace DeepL.Views.TrayIcon;

public partial class TrayIconPopupContent : UserControl
{
    public TrayIconPopupContent(ITrayIconViewModel trayIconViewModel)
    {
        InitializeComponent();
        DataContext = trayIconViewModel;
    }
}
