/*
 * Extracts the new text from a TextChangedEventArgs so a text-changed event can be bound as a
 * plain string; any other input converts to an empty string.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace GalvoZo.Converters
{
    public class TextChangedEventArgsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value is TextChangedEventArgs)
            {
                TextChangedEventArgs eventArg = value as TextChangedEventArgs;
                if (eventArg != null) { return eventArg.NewTextValue; }
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Nothing can be rebuilt from text, so the reverse direction always returns an empty
            // string.
            return string.Empty;
        }
       
    }
}
