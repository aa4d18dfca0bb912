/*
 * Shows the WPF open-file dialog limited to a list of extensions and returns the picked path or
 * paths. Both public methods build the dialog through one private helper. That helper requires the
 * chosen files and folders to exist and resolves shortcuts. The two methods differ only in whether
 * multiple selection is on and in how they report a cancel.
 */
using System.Collections.Generic;
using DeepL.ViewModels.Dialogs.Display;
using DeepL.Utilities.DI;
using System.Linq;
using Microsoft.Win32;

namespace DeepL.Views.Dialogs;

internal sealed class DisplayChooseFileDialog : IDisplayChooseFileDialog, IContainerInstance
{
     public string Show(IEnumerable<string> allowedFileExtensions, string title = null, string initialDirectory = null)
     {
          OpenFileDialog dialog = CreateOpenFileDialog(allowedFileExtensions, title, initialDirectory);
          // ShowDialog returns a nullable bool, so both false and null count as a cancel, and the
          // result is then an empty string, not null.
          return dialog.ShowDialog() != true ? string.Empty : dialog.FileName;
     }

     public string[] ShowWithMultiSelection(IEnumerable<string> allowedFileExtensions, string title = null, string initialDirectory = null)
     {
          OpenFileDialog dialog = CreateOpenFileDialog(allowedFileExtensions, title, initialDirectory, true);
          // A cancel returns an empty array, so callers can loop over the result without checking
          // for null.
          return dialog.ShowDialog() != true ? [] : dialog.FileNames;
     }

     private static OpenFileDialog CreateOpenFileDialog(IEnumerable<string> allowedFileExtensions,
                                                        string title = null, string initialDirectory = null,
                                                        bool allowMultiSelect = false) => new()
                                                                                          {
                                                                                               Title = title ?? string.Empty,
                                                                                               InitialDirectory = initialDirectory ?? string.Empty,
                                                                                               ValidateNames = true,
                                                                                               CheckFileExists = true,
                                                                                               CheckPathExists = true,
                                                                                               DereferenceLinks = true,
                                                                                               Multiselect = allowMultiSelect,
                                                                                               Filter = ConvertToFilter(allowedFileExtensions),
                                                                                          };

     /// <summary>
     /// The description part of the filter is a single space, so one entry lists every extension
     /// together; for example ".txt" and ".docx" become " |*.txt;*.docx". Only an asterisk is put
     /// in front of each extension, so each extension should carry its leading dot.
     /// </summary>
     private static string ConvertToFilter(IEnumerable<string> fileExtensions) =>
          " |"+string.Join(";", fileExtensions.Select(extension => $"*{extension}"));
}
