/*
 * Shows one client entry as a tile or a row. Once loaded, it binds to its own properties, paints
 * its border with a two-colour gradient and sizes itself by IsGrid. Its handlers open an image
 * viewer, open a link through the shell, open the config dialog in MainWindow's overlay, or open
 * the download link after the semaphore given to MainWindow.ShowAd is released.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ModInjector2.Pages;

namespace ModInjector2.Styles;

public partial class ClientListItem
{
    public string Developers { get; set; }
    public string DownloadLink { get; set; }
    public string[] Images { get; set; }
    public List<LinkItem> Links { get; set; }
    public string ConfigPath { get; set; }
    public ImageSource Icon { get; set; }
    public Color[] Gradient { get; set; }

    public ClientListItem()
    {
        InitializeComponent();
    }

    private void ClientListItem_OnLoaded(object sender, RoutedEventArgs e)
    {
        // The properties are set after construction, so the bindings start once the item is shown.
        DataContext = this;
        // Gradient needs at least two colours; only the first two are used, blended along a
        // 45-degree angle.
        ItemBorder.Background = new LinearGradientBrush(Gradient[0], Gradient[1], 45);

        // IsGrid shows the item as a tile, otherwise as a row.
        ItemStackPanel.Orientation = IsGrid ? Orientation.Vertical : Orientation.Horizontal;
        Width = IsGrid ? 240 : 1000;
    }

    private void Image_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        new ImageViewer(((Image)sender).Source).Show();
    }

    private void LinkButton_OnClick(object sender, RoutedEventArgs e)
    {
        var link = (LinkItem)((Button)sender).DataContext;
        // UseShellExecute hands the link to the shell, which picks its handler, such as the
        // default browser for a web address.
        Process.Start(new ProcessStartInfo(link.Link) { UseShellExecute = true });
    }

    private void ConfigButton_OnClick(object sender, RoutedEventArgs e)
    {
        MainWindow._DialogFrame.Navigate(new ConfigDialog());
        Animations.OpenDialog();
    }

    private async void DownloadButton_OnClick(object sender, RoutedEventArgs e)
    {
        // The ad overlay releases the semaphore when it is closed.
        var semaphore = new SemaphoreSlim(0);
        MainWindow.ShowAd(semaphore);
        await semaphore.WaitAsync();

        Process.Start(new ProcessStartInfo(DownloadLink) { UseShellExecute = true });
    }
}
