/*
 * Negates a boolean for bindings: Convert gives true only for a boxed false, and ConvertBack gives
 * false only for a boxed true.
 */
namespace GalvoZo.Converters;

public class BoolInverseConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        try
        {
            if (value != null)
            {
                if (value is bool boolValue && boolValue == false)
                {
                    return true;
                }

                return false;
            }

            return false;
        }
        catch
        {
            return false;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // So null or a non-bool value converts back to true, while Convert maps those same inputs
        // to false.
        if (value != null && value is bool boolValue && boolValue)
        {
            return false;
        }

        return true;
    }
}
