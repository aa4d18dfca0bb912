/*
 * Declares the dialogs that view models show through interfaces: file choosers, save and folder
 * dialogs, message boxes and progress dialogs, plus the records that describe message box buttons.
 * A message box takes buttons that each carry the MessageBoxAnswer they stand for and returns a
 * MessageBoxAnswer, and a progress dialog's Show returns a handle whose Close ends it.
 */
namespace DeepL.ViewModels.Dialogs.Display;

public interface IDisplayChooseFileDialog
{
    string Show(IEnumerable<string> allowedFileExtensions, string? title = null, string? initialDirectory = null);

    string[] ShowWithMultiSelection(IEnumerable<string> allowedFileExtensions, string? title = null, string? initialDirectory = null);
}

public interface IDisplaySaveFileDialog
{
    string? Show(string title, string filterText, string filterExtension, string? initialDirectory = null, string? initalFilename = null);

    string? Show(string title, IEnumerable<Tuple<string, string>> filterExtensions, string? initialDirectory = null, string? initalFilename = null);
}

public interface IDisplayFolderDialog
{
    string? Show(string description, string? startFolder = null);
}

public interface IFolderDialogFactory
{
    IDisplayFolderDialog Create();
}

public interface IDisplayMessageBox
{
    MessageBoxAnswer ShowDialog(string title, string message, IReadOnlyList<MessageBoxButtonInfo> buttons);

    MessageBoxAnswer ShowDialog(string title, string message, MessageBoxButtonInfo button);
}

public interface IDisplayProgressDialog
{
    IProgressDialog Show(string message);

    IProgressDialog Show(string message, Action cancelCallback);

    IProgressDialog Show(string message, CancellationTokenSource tokenSource);
}

public interface IProgressDialog
{
    void Close();
}

/// <summary>
/// None comes first and so is the enum's default value, the answer held before any button is
/// chosen.
/// </summary>
public enum MessageBoxAnswer
{
    None,
    Ok,
    Cancel,
    Yes,
    No
}

public enum MessageBoxButtonStyle
{
    Basic,
    Primary
}

public sealed record MessageBoxButtonInfo(string Text, MessageBoxAnswer Answer, MessageBoxButtonStyle Style = MessageBoxButtonStyle.Basic);
