/*
 * Base for binding converters that only go from source to target; ConvertBack throws
 * NotSupportedException, so derived converters suit one-way bindings only.
 */
using System.Globalization;
using System.Windows.Data;

namespace DeepL.Views.Ui.Converters;

/// <summary>
/// A one-way converter.
/// </summary>
public abstract class ConverterBase : IValueConverter
{
    public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
