/*
 * Shows one texture pack. Once loaded, it binds to its own properties, and its button opens
 * DownloadLink through the shell.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ModInjector2.Styles;

public partial class TexturepackItem
{
    public string PackName { get; set; }
    public string Artist { get; set; }
    public ImageSource BackgroundImage { get; set; }
    public string DownloadLink { get; set; }
    public List<string> Tags { get; set; }
    public List<ContentControl> TagControls { get; set; }

    public TexturepackItem()
    {
        InitializeComponent();
    }

    private void TexturepackItem_OnLoaded(object sender, RoutedEventArgs e)
    {
        DataContext = this;
    }

    private void DownloadButton_OnClick(object sender, RoutedEventArgs e)
    {
        // Unlike ClientListItem, this opens the link at once, with no wait on MainWindow.ShowAd.
        Process.Start(new ProcessStartInfo(DownloadLink) { UseShellExecute = true });
    }
}
