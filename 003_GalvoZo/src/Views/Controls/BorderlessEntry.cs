/*
 * An Entry subclass with only an empty constructor, so it acts as a plain Entry.
 */
namespace GalvoZo.Views.Controls;

public class BorderlessEntry : Entry
{
	public BorderlessEntry()
	{
	}
}
