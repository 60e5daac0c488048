/*
 * Hosts the main window. It loads configuration and publishes key grids and the dialog frame
 * through static fields. On load it checks a remote version number, fetches a message of the day
 * and a JSON client list, and fills the clients panel with downloaded and locally configured
 * entries. Navigation slides a stack panel between pages and swaps the texture packs frame for a
 * bitmap snapshot while it moves. The ad overlay hands control back to its caller by releasing a
 * semaphore.
 */
using System.Diagnostics;
using System.Net.Http;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using ModInjector2.Pages;
using ModInjector2.Styles;
using ModInjector2.Utils;
using Newtonsoft.Json;
using MessageBox = System.Windows.MessageBox;

namespace ModInjector2;

public partial class MainWindow
{
    /// <summary>
    /// These static copies of named elements are assigned in the constructor and stay null until a
    /// MainWindow has been built; Animations reads them.
    /// </summary>
    public static Grid _MainGrid;
    public static Grid _DialogGrid;
    public static Frame _DialogFrame;
    public static Grid _AdGrid;
    public static string MinecraftVersion = string.Empty;
    private const int Version = 2;
    /// <summary>
    /// Only the most recent semaphore passed to ShowAd is kept; it is null until the first call.
    /// </summary>
    private static SemaphoreSlim? _adSemaphore;

    public MainWindow()
    {
        InitializeComponent();
        ConfigManager.GetConfig();

        _MainGrid = MainGrid;
        _DialogGrid = DialogGrid;
        _DialogFrame = DialogFrame;
        _AdGrid = AdGrid;

        MinecraftVersion = Minecraft.GetVersion();
    }

    public static void ShowAd(SemaphoreSlim semaphore)
    {
        _adSemaphore = semaphore;
        _AdGrid.Visibility = Visibility.Visible;
    }

    /// <summary>
    /// Dismissing the ad releases the waiting caller once; without a prior ShowAd, the null check
    /// skips the release.
    /// </summary>
    private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
    {
        _AdGrid.Visibility = Visibility.Collapsed;
        _adSemaphore?.Release();
    }

    private void UIElement_OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        DragMove();
    }

    private void OpenDiscord(object sender, RoutedEventArgs e)
    {
        Process.Start(new ProcessStartInfo("https://discord.gg/EXAMPLE") { UseShellExecute = true });
    }

    private void Minimize(object sender, RoutedEventArgs e)
    {
        WindowState = WindowState.Minimized;
    }

    private void Close(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void Navigate_Clients(object sender, RoutedEventArgs e)
    {
        // Guarding on IsLoaded keeps the snapshot and storyboard from running against a window
        // that has not finished loading.
        if (!IsLoaded) return;

        // The live frame is swapped for a bitmap of itself during the slide, so only a static
        // picture moves.
        TexturePackPageImage.Source = Common.ControlToBitmap(TexturePacksPageFrame);
        TexturePackPageImage.Visibility = Visibility.Visible;
        TexturePacksPageFrame.Visibility = Visibility.Hidden;

        var slideAnimation = new ThicknessAnimation()
        {
            Duration = TimeSpan.FromMilliseconds(250),
            EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseInOut },
            To = new Thickness(0, 0, 0, 0)
        };

        var slideStoryboard = new Storyboard();

        Storyboard.SetTarget(slideAnimation, PageStackPanel);
        Storyboard.SetTargetProperty(slideAnimation, new PropertyPath(MarginProperty));

        slideStoryboard.Children.Add(slideAnimation);
        slideStoryboard.Begin(PageStackPanel);
    }

    private async void Navigate_Texturepacks(object sender, RoutedEventArgs e)
    {
        // A left margin of -1050 shifts the stack panel 1050 units left; Navigate_Clients slides
        // it back to 0.
        var slideAnimation = new ThicknessAnimation()
        {
            Duration = TimeSpan.FromMilliseconds(250),
            EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseInOut },
            To = new Thickness(-1050, 0, 0, 0)
        };

        var slideStoryboard = new Storyboard();

        Storyboard.SetTarget(slideAnimation, PageStackPanel);
        Storyboard.SetTargetProperty(slideAnimation, new PropertyPath(MarginProperty));

        slideStoryboard.Children.Add(slideAnimation);
        slideStoryboard.Begin(PageStackPanel);

        // The delay matches the 250 ms animation, so the live frame replaces the snapshot only
        // after the slide ends; a fresh snapshot is then taken for the next slide away.
        await Task.Delay(250);

        TexturePackPageImage.Visibility = Visibility.Hidden;
        TexturePacksPageFrame.Visibility = Visibility.Visible;

        TexturePackPageImage.Source = Common.ControlToBitmap(TexturePacksPageFrame);
    }

    private async void MainWindow_OnLoaded(object sender, RoutedEventArgs e)
    {
        // Any failure here is swallowed and startup carries on, including a network error or a
        // response that int.Parse rejects.
        try
        {
            using HttpClient httpClient = new HttpClient();
            string latestVersionString = await httpClient.GetStringAsync("https://cdn.launcher.example/update.txt");

            // For example, a response of "3" makes 2 < 3 true. int.Parse accepts surrounding
            // whitespace, while the file name below trims it.
            if (Version < int.Parse(latestVersionString))
            {
                if (MessageBox.Show("There's an update available for Myna Launcher, would you like to download it?",
                        "New Update!", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    var path = Path.Combine(Syroot.Windows.IO.KnownFolders.Downloads.Path,
                        "Myna Launcher (v" + latestVersionString.Trim() + ").exe");

                    await Common.DownloadFileTaskAsync(httpClient,
                        new Uri(await httpClient.GetStringAsync("https://cdn.launcher.example/download.txt")), path);

                    Process.Start(path);
                }

                // The window closes whenever a newer version exists, whether or not the download
                // was accepted.
                Close();
            }
        }
        catch
        {
            // ignored
        }

        try
        {
            using HttpClient httpClient = new HttpClient();
            string motd = await httpClient.GetStringAsync("https://cdn.launcher.example/motd.txt");

            if (!string.IsNullOrEmpty(motd))
                MOTDTextBlock.Text = "MOTD: " + motd.Trim();
        }
        catch
        {
            // ignored
        }

        List<Root>? clients = null;
        try
        {
            using HttpClient httpClient = new HttpClient();
            string clientsText = await httpClient.GetStringAsync("https://cdn.launcher.example/clients.json");

            clients = JsonConvert.DeserializeObject<List<Root>>(clientsText)!;
        }
        catch (Exception ex)
        {
            // On failure clients stays null, so no downloaded entries are added, but the custom
            // DLL entries below still are.
            Pages.MessageBox.Show("Unable to get clients", ex.Message);
        }

        // Each entry becomes a ClientListItem inserted before the panel's last child, so that
        // child stays at the end. The icon string must be an absolute URI, and gradient needs at
        // least two color strings such as "#FF0000".
        if (clients != null)
            foreach (var item in clients.Select(item => new ClientListItem
                     {
                         ClientName = item.clientName,
                         Type = item.type,
                         Version = item.version,
                         Developers = item.developers,
                         DownloadLink = item.downloadLink,
                         Images = item.images.ToArray(),
                         Links = item.links,
                         ConfigPath = item.configPath,
                         Icon = new BitmapImage(new Uri(item.icon)),
                         Gradient =
                         [
                             (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(
                                 item.gradient[0]),
                             (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(
                                 item.gradient[1])
                         ],
                         IsGrid = ConfigManager.Config.ClientsView
                     }))
                ClientsPage.ClientsPanel.Children.Insert(ClientsPage.ClientsPanel.Children.Count - 1, item);

        // Locally added DLL paths become custom items with Type 3, named by their file name and
        // inserted the same way.
        foreach (var item in ConfigManager.Config.CustomDlls)
            ClientsPage.ClientsPanel?.Children.Insert(ClientsPage.ClientsPanel.Children.Count - 1,
                new CustomClientItem()
                {
                    ClientName = Path.GetFileName(item),
                    Path = item,
                    Type = 3,
                    Version = "Unknown",
                    IsGrid = ConfigManager.Config.ClientsView
                });

        // This puts the texture packs frame in the same hidden-behind-snapshot state that
        // Navigate_Clients leaves it in.
        TexturePackPageImage.Source = Common.ControlToBitmap(TexturePacksPageFrame);
        TexturePackPageImage.Visibility = Visibility.Visible;
        TexturePacksPageFrame.Visibility = Visibility.Hidden;

        // Telemetry is sent only on the first launch; clearing the flag and saving the config
        // keeps later launches from sending it again.
        if (!ConfigManager.Config.FirstTimeLaunched) return;

        Common.SendTelemetry("ran Myna Launcher for the first time");

        ConfigManager.Config.FirstTimeLaunched = false;
        ConfigManager.SaveConfig();
    }
}

public class Items
{
    public List<Root> Clients { get; set; }
}

public class LinkItem
{
    public string Name { get; set; }
    public string Link { get; set; }
}

/// <summary>
/// One entry of the downloaded client list, filled by Newtonsoft.Json from matching keys.
/// </summary>
public class Root
{
    public string icon { get; set; }
    public int type { get; set; }
    public string clientName { get; set; }
    public string version { get; set; }
    public string downloadLink { get; set; }
    public string developers { get; set; }
    public List<LinkItem> links { get; set; }
    public string configPath { get; set; }
    public List<string> images { get; set; }
    public List<string> gradient { get; set; }
}
