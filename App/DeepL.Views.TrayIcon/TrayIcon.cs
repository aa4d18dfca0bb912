/*
 * Keeps a system tray icon in step with the UI theme and a show/hide state. The theme subscription
 * fires at once through StartWith, so the TaskbarIcon is created lazily on the main scheduler on
 * that first run. Each later theme change closes any open popup and installs fresh content from
 * the factory. Show and Hide only record the wanted visibility and apply it if the icon exists, so
 * a call made before creation still takes effect once the icon is built. Close-popup signals from
 * the view model are scheduled onto the main scheduler.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DeepL.Utilities.Constants;
using DeepL.Utilities.DI;
using DeepL.Utilities.Extensions;
using DeepL.Utilities.Scheduling;
using DeepL.ViewModels.Theming;
using DeepL.ViewModels.TrayIcon;
using Hardcodet.Wpf.TaskbarNotification;
using System.Drawing;
using Application = System.Windows.Application;
using Icon = System.Drawing.Icon;
using Resources = System.Windows.Resources;
using Visibility = System.Windows.Visibility;

namespace DeepL.Views.TrayIcon;

public sealed class TrayIcon : IDisposable, IContainerInstance, IDisplayTrayIcon
{
    private readonly ITrayIconViewModel trayIconViewModel;
    private readonly Func<TrayIconPopupContent> trayIconPopupContentFactory;
    /// <summary>
    /// Null until the first theme notification runs ApplyTheme; Dispose releases it separately from
    /// the disposables collection.
    /// </summary>
    private TaskbarIcon? taskbarIcon;
    private readonly CompositeDisposable disposables = new();
    private static readonly Uri iconUri = new("pack://application:,,,/Views.Resources;component/Icons/deepl.ico");
    /// <summary>
    /// Loaded once and cached; only an icon read from the resource stream is added to disposables,
    /// the system fallback is not.
    /// </summary>
    private Icon? icon;
    /// <summary>
    /// Starts Collapsed, so the icon created in ApplyTheme stays hidden until Show is called.
    /// </summary>
    private Visibility currentTrayIconVisibility = Visibility.Collapsed;

    public TrayIcon(
        IUiThemingViewModel uiThemingViewModel
      , IHaveMainScheduler haveMainScheduler
      , ITrayIconViewModel trayIconViewModel
      , Func<TrayIconPopupContent> trayIconPopupContentFactory
    )
    {
        this.trayIconViewModel = trayIconViewModel;
        this.trayIconPopupContentFactory = trayIconPopupContentFactory;

        uiThemingViewModel.ObserveAppliedThemeChanges.StartWith(uiThemingViewModel.AppliedTheme)
            .ObserveOn(haveMainScheduler.MainScheduler)
            .Subscribe(_ => ApplyTheme())
            .DisposeLaterBy(disposables);

        trayIconViewModel.ObserveClosePopupSignals
            .Subscribe(_ =>
            {
                if (taskbarIcon is not null)
                {
                    // This subscription has no ObserveOn, so closing the popup is scheduled onto
                    // the main scheduler here.
                    haveMainScheduler.MainScheduler.Schedule(() => taskbarIcon.TrayPopupResolved.IsOpen = false);
                }
            })
            .DisposeLaterBy(disposables);
    }

    private void ApplyTheme()
    {
        if (taskbarIcon is null)
        {
            taskbarIcon = CreateTaskbarIcon();
            // Replaces the Visible set in CreateTaskbarIcon with the recorded state, which is
            // Collapsed if Show has not been called yet.
            ChangeTrayIconVisibility();
        }
        else
        {
            if (taskbarIcon.TrayPopupResolved is not null)
            {
                taskbarIcon.TrayPopupResolved.IsOpen = false;
            }
            // On every theme change after the first, a new popup instance from the factory
            // replaces the old one.
            taskbarIcon.TrayPopup = trayIconPopupContentFactory();
        }
    }

    private TaskbarIcon CreateTaskbarIcon()
    {
        return new()
        {
            Icon = DetermineIcon(),
            ToolTipText = AppConstants.AppName,
            TrayPopup = trayIconPopupContentFactory(),
            Visibility = Visibility.Visible,
            PopupActivation = PopupActivationMode.RightClick,
            LeftClickCommand = trayIconViewModel.OpenMainWindowCommand,
            NoLeftClickDelay = true
        };
    }

    private Icon DetermineIcon()
    {
        if (icon is null)
        {
            // Falls back to the stock application icon when the packed resource cannot be
            // resolved.
            if (Application.GetResourceStream(iconUri) is { Stream: var stream })
            {
                icon = new Icon(stream);
                disposables.Add(icon);
            }
            else
            {
                icon = SystemIcons.Application;
            }
        }
        return icon;
    }

    public void Dispose()
    {
        taskbarIcon?.Dispose();
        disposables.Dispose();
    }

    public void Show()
    {
        currentTrayIconVisibility = Visibility.Visible;
        ChangeTrayIconVisibility();
    }

    private void ChangeTrayIconVisibility()
    {
        if (taskbarIcon is not null)
        {
            taskbarIcon.Visibility = currentTrayIconVisibility;
        }
    }

    public void Hide()
    {
        currentTrayIconVisibility = Visibility.Collapsed;
        ChangeTrayIconVisibility();
    }
}
