using System.Windows.Input;

namespace DeepL.ViewModels.Helper;

public abstract class ViewModelBase
{
}

/// <summary>
/// A message that view models publish on the event aggregator.
/// </summary>
public abstract class ViewModelMessage
{
}

public sealed class SimpleCommand(Action execute) : ICommand
{
    /// <summary>
    /// Does nothing.
    /// </summary>
    public static SimpleCommand Empty { get; } = new(() => { });

    public event EventHandler? CanExecuteChanged
    {
        add { }
        remove { }
    }

    public bool CanExecute(object? parameter) => true;

    public void Execute(object? parameter) => execute();
}
