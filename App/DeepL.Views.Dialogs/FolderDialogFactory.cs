/*
 * Returns a new folder dialog instance on each call.
 */
using DeepL.ViewModels.Dialogs.Display;

namespace DeepL.Views.Dialogs;

internal class FolderDialogFactory : IFolderDialogFactory
{
    public IDisplayFolderDialog Create() => new DisplayFolderDialog();
}
