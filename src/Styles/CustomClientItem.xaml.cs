/*
 * Shows one imported DLL; once loaded, it binds its controls to its own properties, Path included.
 */
using System.Windows;

namespace ModInjector2.Styles;

public partial class CustomClientItem
{
    public string Path { get; set; }

    public CustomClientItem()
    {
        InitializeComponent();
    }

    private void CustomClientItem_OnLoaded(object sender, RoutedEventArgs e)
    {
        DataContext = this;
    }
}
