/*
 * Progress window that shows a message and an optional cancel button and exposes localized texts
 * through CurrentTextsViewModel. The cancel button and the IProgressDialog close path both end in
 * Close. The Closed handler then runs the cancel callback and brings the owner back to the front.
 */
using System;
using System.Windows;
using DeepL.ViewModels.Dialogs.Display;
using MrMeeseeks.ResXToViewModelGenerator;

namespace DeepL.Views.Dialogs;
/// <summary>
///      Interaction logic for ProgressDialog.xaml
/// </summary>
public partial class ProgressDialog : IProgressDialog
{
     /// <summary>
     /// Message and ShowCancelButton are dependency properties, so the XAML can bind to them; their
     /// defaults are null and false.
     /// </summary>
     public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof (String), typeof (ProgressDialog), new PropertyMetadata(null));
     public static readonly DependencyProperty ShowCancelButtonProperty = DependencyProperty.Register("ShowCancelButton", typeof (Boolean), typeof (ProgressDialog), new PropertyMetadata(false));

     public String Message
     {
         get => (String)this.GetValue(MessageProperty);
         set => this.SetValue(MessageProperty, value);
     }

    public Boolean ShowCancelButton
    {
        get => (Boolean)this.GetValue(ShowCancelButtonProperty);
        set => this.SetValue(ShowCancelButtonProperty, value);
    }

     public ICurrentTextsViewModel CurrentTextsViewModel { get; }

     public ProgressDialog(Window owner, string message, Action cancelCallback, bool showCancelButton, ICurrentTextsViewModel currentTextsViewModel)
     {
          this.CurrentTextsViewModel = currentTextsViewModel;
          this.ShowCancelButton = showCancelButton;
          this.InitializeComponent();
          this.Owner = owner;
          this.Message = message;
          // Runs on every close, not only on a cancel click, so the callback also fires when the
          // caller closes the dialog after the work is done. The owner may be null or hidden,
          // which is why it is checked before being activated.
          this.Closed += delegate
                         {
                              cancelCallback();
                              if (this.Owner?.IsVisible == true)
                              {
                                   this.Owner.Activate();
                              }
                         };
     }

     private void CancelButton_OnClick(object sender, RoutedEventArgs e) => this.Close();

     void IProgressDialog.Close() => this.Close();
}
