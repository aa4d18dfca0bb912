/*
 * Opens a non-modal progress dialog over the currently active window and returns it, so the caller
 * can close it when the work ends. All three overloads pass through one helper. The cancel button
 * appears only for the overloads that take a callback or a token source.
 */
using System;
using System.Windows;
using DeepL.Utilities.DI;
using DeepL.Views.Helper;
using System.Threading;
using DeepL.ViewModels.Dialogs.Display;

namespace DeepL.Views.Dialogs;

internal class DisplayProgressDialog : IDisplayProgressDialog, IContainerInstance
{
     private readonly Func<Window, String, Action, Boolean, ProgressDialog> progressViewFactory;
     private readonly ICurrentActiveWindow currentActiveWindow;

     public DisplayProgressDialog(Func<Window, String, Action, Boolean, ProgressDialog> progressViewFactory,
                                  ICurrentActiveWindow currentActiveWindow)
     {
          this.progressViewFactory = progressViewFactory;
          this.currentActiveWindow = currentActiveWindow;
     }

     /// <summary>
     /// An empty action is still passed because the dialog calls its callback every time it closes.
     /// </summary>
     public IProgressDialog Show(string message) => ShowImpl(message, false, () => { });

     public IProgressDialog Show(string message, Action cancelCallback) => ShowImpl(message, true, cancelCallback);

     public IProgressDialog Show(string message, CancellationTokenSource tokenSource) =>
          ShowImpl(message, true, tokenSource.Cancel);

     private IProgressDialog ShowImpl(String message, Boolean showCancelButton, Action cancelCallback)
     {
          Window window = this.currentActiveWindow.GetCurrentActiveWindow();
          ProgressDialog view = this.progressViewFactory(window, message, cancelCallback, showCancelButton);
          // With no active window, the dialog is created but not shown, and it is still returned.
          if (window != null)
          {
               view.Show();
          }

          return view;
     }
}
