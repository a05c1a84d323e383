using GalvoZo.Services;
using GalvoZo.ViewModel;

namespace GalvoZo.Views;

public partial class VmailListView : ContentPage
{
	VmailListViewModel _vm;
	public VmailListView(VmailListViewModel vm)
	{
		// BindingContext is set before InitializeComponent so the XAML bindings resolve against
		// the view model as they are built.
		BindingContext = _vm = vm;
		InitializeComponent();
		Loaded += VmailListView_Loaded;
	}

	async void VmailListView_Loaded(object sender, EventArgs e)
	{
		await _vm.Initialized_VmailAddressesList();
	}


	protected override void OnDisappearing()
	{
		base.OnDisappearing();
		// Clearing on disappearing leaves the list empty, so it is filled again when the page
		// appears.
		_vm.AssetInternetVmailAddressesList.Clear();

	}

	protected override async void OnAppearing()
	{
		base.OnAppearing();
		// Back on a page that stayed loaded, Loaded is not raised again.
		if (IsLoaded)
			await _vm.Initialized_VmailAddressesList();
	}

    private void searchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
		// Filtering runs on every keystroke, including when the text is emptied.
		_vm?.GetVmailAddressesSearchResult(e.NewTextValue);
    }
}
