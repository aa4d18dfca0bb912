/*
 * Shows the WPF save-file dialog for one or more labelled extensions and returns the chosen path,
 * or null on a cancel. The instance remembers the folder of the last saved file and starts there
 * next time when the caller passes no initial directory.
 */
using System;
using System.Collections.Generic;
using DeepL.ViewModels.Dialogs.Display;
using DeepL.Utilities.DI;
using System.Linq;
using System.IO;
using Microsoft.Win32;

namespace DeepL.Views.Dialogs;

internal class DisplaySaveFileDialog : IDisplaySaveFileDialog, IContainerInstance
{
     /// <summary>
     /// Set only after a confirmed save, and shared by all later calls on this instance.
     /// </summary>
     private String lastDirectory = null;

     public String Show(String title, String filterText, String filterExtension, String initialDirectory = null,
                              String initalFilename = null) => Show(title, new[] {new Tuple<string, string>(filterText, filterExtension)},
                                                                    initialDirectory, initalFilename);

     public String Show(String title, IEnumerable<Tuple<String, String>> filterExtensions, String initialDirectory = null,
                              String initalFilename = null)
     {
          List<Tuple<String, String>> filter = filterExtensions.ToList();
          // The initial directory falls back from the argument to the remembered folder, then to
          // My Documents. The first filter entry gives the default extension, so an empty sequence
          // makes First throw. An entry ("Word", ".docx") becomes "Word (*.docx)|*.docx", and
          // entries are joined with "|".
          SaveFileDialog dialog = new()
                                  {
                                       FileName = initalFilename ?? String.Empty,
                                       InitialDirectory = initialDirectory ?? this.lastDirectory ??
                                                                   Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                                       DefaultExt = filter.First().Item2,
                                       Filter = String.Join("|", filter.Select(filter => $"{filter.Item1} (*{filter.Item2})|*{filter.Item2}")),
                                       Title = title
                                  };

          if (dialog.ShowDialog() == true)
          {
               this.lastDirectory = Path.GetDirectoryName(dialog.FileName);
               return dialog.FileName;
          }

          return null;
     }
}
