/*
 * A Grid-based control whose constructor builds its layout from the paired XAML markup.
 */
using System.CodeDom.Compiler;

namespace GalvoZo.Views.Controls;

public partial class ActivityIndicatorContentView : Grid
{
    public ActivityIndicatorContentView() => InitializeComponent();
}
