/*
 * Code-behind whose constructor only loads the page's XAML markup.
 */
namespace GalvoZo;

public partial class MainPage : ContentPage
{
	public MainPage()
	{
		InitializeComponent();
	}
}
