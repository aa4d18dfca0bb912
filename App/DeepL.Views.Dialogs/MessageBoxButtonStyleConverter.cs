/*
 * Maps a message box button style to a resource: Primary maps to PrimaryButtonStyle, and any other
 * value, including null, maps to BasicButtonStyle. An empty Style is returned when the resource
 * can't be found.
 */
using System;
using System.Windows;
using System.Globalization;
using System.Windows.Data;
using DeepL.ViewModels.Dialogs.Display;
using DeepL.Views.Ui.Converters;

namespace DeepL.Views.Dialogs;

[ValueConversion(typeof(MessageBoxButtonStyle), typeof(Style))]
public class MessageBoxButtonStyleConverter : ConverterBase
{
     public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
          Application.Current.TryFindResource(value is MessageBoxButtonStyle.Primary ? "PrimaryButtonStyle" : "BasicButtonStyle") ?? new Style();
}
