/*
 * Asks the user for a folder through the Windows Forms folder browser, which also lets the user
 * create a new folder. The browser starts at the given folder when one is supplied.
 */
using System;
using System.Windows.Forms;
using DeepL.ViewModels.Dialogs.Display;
using DeepL.Utilities.DI;

namespace DeepL.Views.Dialogs;

internal class DisplayFolderDialog : IDisplayFolderDialog, IContainerInstance
{
    public string Show(string description, string startFolder = null)
    {
        using FolderBrowserDialog folderBrowserDialog = new()
                                                        {
                                                             Description = description,
                                                             ShowNewFolderButton = true,
                                                             SelectedPath = !String.IsNullOrEmpty(startFolder) ? startFolder : String.Empty
                                                        };

        if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
        {
            // A cancel is reported as null here, while the open-file dialog reports it as an empty
            // string.
            return null;
        }

        return folderBrowserDialog.SelectedPath;
    }
}
