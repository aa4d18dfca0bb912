/*
 * Code-behind for the message box window, which is owned by the given window and bound to the view
 * model.
 */
using System.Windows;
using DeepL.ViewModels.Dialogs;
using DeepL.ViewModels.Dialogs.Display;

namespace DeepL.Views.Dialogs;
/// <summary>
///      Interaction logic for MessageBoxView.xaml
/// </summary>
internal partial class MessageBoxView : Window
{
     private readonly IMessageBoxViewModel messageBoxViewModel;

     public MessageBoxView(IMessageBoxViewModel viewModel, Window window)
     {
          this.messageBoxViewModel = viewModel;

          this.InitializeComponent();

          this.Owner = window;
          this.DataContext = viewModel;
     }

     private void AnyButton_OnClick(object sender, RoutedEventArgs e)
     {
          // All buttons share this handler. A Tag holding an answer is written to the view model,
          // while a button without one still closes the window and leaves the answer as it was.
          if (sender is System.Windows.Controls.Button button && button.Tag is MessageBoxAnswer answer)
          {
               this.messageBoxViewModel.SelectedAnswer = answer;
          }

          this.Close();
     }
}
