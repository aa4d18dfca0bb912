// Stand-in for Hardcodet.Wpf.TaskbarNotification's TaskbarIcon (not served): a Windows Forms
// NotifyIcon that shows the icon and its tooltip while visible, runs LeftClickCommand on a left
// click and opens TrayPopup on the click that PopupActivation names.
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NotifyIcon = System.Windows.Forms.NotifyIcon;
using MouseButtons = System.Windows.Forms.MouseButtons;

namespace Hardcodet.Wpf.TaskbarNotification;

public enum PopupActivationMode
{
    LeftClick,
    RightClick
}

public sealed class TaskbarIcon : FrameworkElement, IDisposable
{
    private readonly NotifyIcon notifyIcon = new();

    public TaskbarIcon()
    {
        notifyIcon.MouseClick += (_, e) =>
        {
            if (e.Button == (PopupActivation == PopupActivationMode.RightClick ? MouseButtons.Right : MouseButtons.Left))
            {
                TrayPopupResolved.IsOpen = true;
            }
            else if (e.Button == MouseButtons.Left)
            {
                LeftClickCommand?.Execute(null);
            }
        };
    }

    public System.Drawing.Icon? Icon
    {
        get => notifyIcon.Icon;
        set => notifyIcon.Icon = value;
    }

    public string ToolTipText
    {
        get => notifyIcon.Text;
        set => notifyIcon.Text = value;
    }

    public Popup TrayPopupResolved { get; } = new() { Placement = PlacementMode.Mouse, StaysOpen = false };

    public UIElement? TrayPopup
    {
        get => TrayPopupResolved.Child;
        set => TrayPopupResolved.Child = value;
    }

    public PopupActivationMode PopupActivation { get; set; }

    public ICommand? LeftClickCommand { get; set; }

    /// <summary>
    /// This stand-in never waits for a double click.
    /// </summary>
    public bool NoLeftClickDelay { get; set; }

    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
        base.OnPropertyChanged(e);
        if (e.Property == VisibilityProperty)
        {
            notifyIcon.Visible = Visibility == Visibility.Visible;
        }
    }

    public void Dispose() => notifyIcon.Dispose();
}
