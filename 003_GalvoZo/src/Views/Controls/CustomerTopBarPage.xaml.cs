/*
 * A TabbedPage whose constructor builds its content from the paired XAML markup.
 */
using System.CodeDom.Compiler;

namespace GalvoZo.Views.Controls;

public partial class CustomerTopBarPage : TabbedPage
{
    public CustomerTopBarPage() => InitializeComponent();
}
