/*
 * Picks the first message from a collection of validation error strings for display. It returns an
 * empty string when the input is null, is not an ICollection<string>, or is empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Maui.Controls;

namespace GalvoZo.Converters
{
    public class FirstValidationErrorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null) return string.Empty;

                ICollection<string> validationErrors = value as ICollection<string>;
                // ElementAt(0) follows the collection's enumeration order, so for a list of
                // 'Required' then 'Too short' the result is 'Required'.
                return (validationErrors == null || validationErrors.Count <= 0) ? string.Empty : validationErrors.ElementAt(0);
            }
            catch
            {
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Repeats Convert's lookup, so converting back also yields a string, not a collection.
            if (value == null) return string.Empty;

            ICollection<string> validationErrors = value as ICollection<string>;
            return (validationErrors == null || validationErrors.Count <= 0) ? string.Empty : validationErrors.ElementAt(0);
        }
    }
}
