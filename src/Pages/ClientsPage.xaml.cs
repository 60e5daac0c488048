using System.Windows;
using System.Windows.Controls;

namespace ModInjector2.Pages;

public partial class ClientsPage
{
    /// <summary>
    /// The panel of the most recently constructed page; its last child is the import button.
    /// </summary>
    public static WrapPanel ClientsPanel;

    public ClientsPage()
    {
        InitializeComponent();

        ClientsPanel = ClientsWrapPanel;
    }

    private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
    {
        MainWindow._DialogFrame.Navigate(new ImportFile());
        Animations.OpenDialog();
    }
}
