/*
 * Code-behind for a page that only builds its layout from the paired XAML markup.
 */
namespace GalvoZo.Views;

public partial class NauticalChartView : ContentPage
{
	public NauticalChartView()
	{
		InitializeComponent();
	}
}
