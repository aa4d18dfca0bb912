/*
 * Holds the data a message box view binds to: the title and message, one view model per button
 * wrapping its MessageBoxButtonInfo, and the answer that the clicked button sets.
 */
using DeepL.ViewModels.Dialogs.Display;

namespace DeepL.ViewModels.Dialogs;

public interface IMessageBoxViewModel
{
    string Title { get; }

    string Message { get; }

    IReadOnlyList<IMessageBoxButtonViewModel> Buttons { get; }

    /// <summary>
    /// Set by the clicked button; None until then.
    /// </summary>
    MessageBoxAnswer SelectedAnswer { get; set; }
}

public interface IMessageBoxButtonViewModel
{
    string Text { get; }

    MessageBoxAnswer Answer { get; }

    MessageBoxButtonStyle Style { get; }
}

/// <summary>
/// Title and message come from the tuple's first and second item.
/// </summary>
public sealed class MessageBoxViewModel(Tuple<string, string> titleAndMessage, IReadOnlyList<IMessageBoxButtonViewModel> buttons) : IMessageBoxViewModel
{
    public string Title { get; } = titleAndMessage.Item1;

    public string Message { get; } = titleAndMessage.Item2;

    public IReadOnlyList<IMessageBoxButtonViewModel> Buttons { get; } = buttons;

    /// <summary>
    /// Starts as None because None is the enum's zero value.
    /// </summary>
    public MessageBoxAnswer SelectedAnswer { get; set; }
}

public sealed class MessageBoxButtonViewModel(MessageBoxButtonInfo info) : IMessageBoxButtonViewModel
{
    /// <summary>
    /// These properties read through to the record on each access instead of copying its values.
    /// </summary>
    public string Text => info.Text;

    public MessageBoxAnswer Answer => info.Answer;

    public MessageBoxButtonStyle Style => info.Style;
}
