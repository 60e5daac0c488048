/*
 * Adds DLL files as custom clients, either picked in a file dialog or dropped on the page's
 * button. Each accepted path becomes a CustomClientItem in ClientsPage's shared panel and an entry
 * in ConfigManager.Config.CustomDlls. The config is saved once after the loop, and then the page's
 * close handler animates the dialog overlay away.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using ModInjector2.Styles;
using ModInjector2.Utils;

namespace ModInjector2.Pages;

public partial class ImportFile
{
    public ImportFile()
    {
        InitializeComponent();
    }
    
    /// <summary>
    /// Both import paths also call this directly with null arguments, which it never reads. Because
    /// it is async void, the caller returns before the 250 ms close sequence finishes.
    /// </summary>
    private async void ButtonBase_OnClick(object? sender, RoutedEventArgs e)
    {
        Animations.BlurElement(MainWindow._MainGrid!, 16, 0, TimeSpan.FromMilliseconds(250));
        
        var uiTransitionEffect = new DoubleAnimation
        {
            Duration = new Duration(TimeSpan.FromMilliseconds(250)),
            EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseIn },
            To = 0
        };
    
        var storyboard = new Storyboard();
        var animateX = uiTransitionEffect.Clone();
        var animateY = uiTransitionEffect.Clone();

        storyboard.Children.Add(animateX);
        storyboard.Children.Add(animateY);
    
        Storyboard.SetTarget(animateX, MainWindow._DialogFrame);
        Storyboard.SetTarget(animateY, MainWindow._DialogFrame);
        Storyboard.SetTargetProperty(animateX, new PropertyPath("RenderTransform.ScaleX"));
        Storyboard.SetTargetProperty(animateY, new PropertyPath("RenderTransform.ScaleY"));
    
        storyboard.Begin(MainWindow._DialogFrame);
        
        DoubleAnimation animateOpacity = new DoubleAnimation()
        {
            From = 0.5,
            To = 0,
            Duration = TimeSpan.FromMilliseconds(250),
        };

        MainWindow._DialogGrid.Background = new SolidColorBrush() {  Color = Colors.Black, Opacity = 0.5 };

        MainWindow._DialogGrid.Background.BeginAnimation(Brush.OpacityProperty, animateOpacity);

        await Task.Delay(250);
        MainWindow._DialogGrid.Visibility = Visibility.Hidden;
        MainWindow._DialogFrame.Navigate(new Uri("/Myna Launcher;component/Pages/MessageBox.xaml", UriKind.Relative));
    }

    private void AddDll_Click(object? sender, RoutedEventArgs e)
    {
        // The start folder is read from a value under the current user's Explorer Shell Folders
        // key. Registry.GetValue gives null when the key is absent, and the ?. then leaves
        // DefaultDirectory null. Multiselect lets one pick add several DLLs.
        var openFileDialog = new OpenFileDialog
        {
            Title = "Select DLL",
            Filter = "DLL (*.dll)|*.dll",
            CheckFileExists = true,
            CheckPathExists = true,
            Multiselect = true,
            RestoreDirectory = true,
            DefaultDirectory = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders",
                "{374DE290-123F-4565-9164-39C4925E467B}", string.Empty)?.ToString()
        };
        
        if(openFileDialog.ShowDialog() != true)
            return;

        foreach (var fileName in openFileDialog.FileNames)
        {
            // A typed name can get past the filter, so the extension is checked again, ignoring
            // case: Mod.DLL passes and mod.txt is skipped.
            if (!fileName.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
                continue;
            
            // Inserting at Count - 1 keeps the panel's last child last: with four children, the
            // new item goes to index 3. A null panel skips the whole call, arguments included, but
            // the path is still saved. There is no duplicate check, so adding the same file twice
            // lists it twice.
            ClientsPage.ClientsPanel?.Children.Insert(ClientsPage.ClientsPanel.Children.Count - 1, new CustomClientItem() { ClientName = Path.GetFileName(fileName), Path = fileName, Type = 3, Version = "Unknown", IsGrid = ConfigManager.Config.ClientsView});
            ConfigManager.Config.CustomDlls.Add(fileName);
        }
        
        ConfigManager.SaveConfig();
        
        ButtonBase_OnClick(null, null!);
    }

    private void UIElement_OnDrop(object sender, DragEventArgs e)
    {
        if(e.Data.GetDataPresent(DataFormats.FileDrop) == false)
            return;

        // FileDrop data is a string array of paths. A drop holding no DLLs still saves and closes
        // the dialog.
        foreach (string filePath in (string[])e.Data.GetData(DataFormats.FileDrop))
        {
            if (!filePath.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
                continue;
            
            ClientsPage.ClientsPanel?.Children.Insert(ClientsPage.ClientsPanel.Children.Count - 1, new CustomClientItem() { ClientName = Path.GetFileName(filePath), Path = filePath, Type = 3, Version = "Unknown", IsGrid = ConfigManager.Config.ClientsView});
            ConfigManager.Config.CustomDlls.Add(filePath);
        }
        
        ConfigManager.SaveConfig();
        
        ButtonBase_OnClick(null, null!);
    }
}
