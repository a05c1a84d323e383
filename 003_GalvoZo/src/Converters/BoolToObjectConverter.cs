/*
 * Maps a boolean to one of two configured objects of type T, and maps back by testing equality
 * with TrueObject.
 */
namespace GalvoZo.Converters;

public class BoolToObjectConverter<T> : IValueConverter
{
	public T TrueObject { set; get; }
	public T FalseObject { set; get; }

	public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		// Null passes through as null; any other non-bool value fails the cast.
		if (value == null) return null;
		return (bool)value ? TrueObject : FalseObject;
	}

	public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		return value == null ? null : ((T)value).Equals(TrueObject);
	}
}
