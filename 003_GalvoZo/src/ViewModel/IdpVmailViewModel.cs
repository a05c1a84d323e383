/*
 * A view model with no state or behaviour of its own beyond BaseViewModel.
 */
namespace GalvoZo.ViewModel;
public class IdpVmailViewModel : BaseViewModel
{
    public IdpVmailViewModel()
    {
    }
}
