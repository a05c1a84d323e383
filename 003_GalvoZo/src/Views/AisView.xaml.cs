/*
 * Page whose constructor only builds the layout declared in its XAML.
 */
namespace GalvoZo.Views;

public partial class AisView : ContentPage
{
    public AisView()
    {
        InitializeComponent();
    }
}
