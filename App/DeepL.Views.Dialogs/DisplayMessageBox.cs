/*
 * Shows a modal message box with buttons chosen by the caller and returns the answer the user
 * picked. Each button description becomes a button view model, and the title and message are
 * paired with those into one message box view model. A view for that view model is then built with
 * the currently active window as its owner. The answer is read back from the view model after the
 * modal call returns.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using DeepL.ViewModels.Dialogs;
using DeepL.ViewModels.Dialogs.Display;
using DeepL.Utilities.DI;
using DeepL.Views.Helper;

namespace DeepL.Views.Dialogs;

internal class DisplayMessageBox : IDisplayMessageBox, IContainerInstance
{
     private readonly Func<IMessageBoxViewModel, Window, MessageBoxView> messageBoxFactory;
     private readonly Func<Tuple<string, string>, IReadOnlyList<IMessageBoxButtonViewModel>, IMessageBoxViewModel> messageBoxViewModelFactory;
     private readonly Func<MessageBoxButtonInfo, IMessageBoxButtonViewModel> messageBoxButtonViewModelFactory;
     private readonly ICurrentActiveWindow currentActiveWindow;

     public DisplayMessageBox(Func<IMessageBoxViewModel, Window, MessageBoxView> messageBoxFactory,
                              Func<Tuple<string, string>, IReadOnlyList<IMessageBoxButtonViewModel>, IMessageBoxViewModel> messageBoxViewModelFactory,
                              Func<MessageBoxButtonInfo, IMessageBoxButtonViewModel> messageBoxButtonViewModelFactory,
                              ICurrentActiveWindow currentActiveWindow)
     {
          this.messageBoxFactory = messageBoxFactory;
          this.messageBoxViewModelFactory = messageBoxViewModelFactory;
          this.messageBoxButtonViewModelFactory = messageBoxButtonViewModelFactory;
          this.currentActiveWindow = currentActiveWindow;
     }

     public MessageBoxAnswer ShowDialog(string title, string message, IReadOnlyList<MessageBoxButtonInfo> buttons)
     {
          IMessageBoxButtonViewModel[] buttonViewModels = buttons.Select(t => messageBoxButtonViewModelFactory(t)).ToArray();

          IMessageBoxViewModel messageBoxViewModel = messageBoxViewModelFactory(new(title, message), buttonViewModels);

          // ShowDialog blocks until the view closes, so SelectedAnswer can be read right after it;
          // the view sets that value when the user clicks a button tagged with an answer.
          messageBoxFactory(messageBoxViewModel, currentActiveWindow.GetCurrentActiveWindow())
               .ShowDialog();

          return messageBoxViewModel.SelectedAnswer;
     }

     /// <summary>
     /// Wraps the single button in a one-element array and passes it to the list overload.
     /// </summary>
     public MessageBoxAnswer ShowDialog(string title, string message, MessageBoxButtonInfo button) =>
          ShowDialog(title, message, new[] {button});
}
