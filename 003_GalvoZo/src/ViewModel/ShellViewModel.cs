/*
 * Backs the shell with one command that opens a given address in the preferred browser; a null
 * address becomes an empty string, which the Uri constructor rejects.
 */
using CommunityToolkit.Mvvm.Input;
using System;
using System.Threading.Tasks;

namespace GalvoZo.ViewModel
{
    public partial class ShellViewModel : BaseViewModel
    {
        public ShellViewModel()
        {
          
        }

      
        [RelayCommand]
        async Task TermsOfUse(string url)
        {

            Uri uri = new Uri(url ?? "");
            await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }
    }
}
