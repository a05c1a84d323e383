namespace GalvoZo.Views;

public partial class AssetDetailView : ContentPage
{
    public AssetDetailView()
    {
        InitializeComponent();
        // Theme is read once at construction, so a later light/dark switch leaves the nav bar
        // colour unchanged.
        if (Application.Current?.RequestedTheme == AppTheme.Light)
        {
            navBar.BackgroundColor = Color.FromArgb("BFDBFE");
        }
    }
    
    private async void OnBackClicked(object sender, EventArgs e)
    {
        // Pops this page off the navigation stack, returning to whichever page pushed it.
        await Navigation.PopAsync();
    }
}
