/*
 * Downloads a JSON catalogue when the page loads, turns its filters into a tag-to-colour map and a
 * row of radio buttons, and builds one TexturepackItem per pack with coloured tag controls.
 * _texturepacks keeps the full list, while _texturepackItems is the subset actually shown. Every
 * filter or search handler clears the shown collection and refills it from the full list. The tag
 * buttons filter by tag, the search box filters by name, and the search toggle switches between
 * the two by replaying the matching handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ModInjector2.Pages;
using ModInjector2.Styles;
using WpfToolkit.Controls;
using System.Net.Http;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace ModInjector2.Pages;

public partial class TexturepacksPage
{
    private const string MyJsonResponse = @"{
""Filters"": [
  {
""Name"": ""PvP"",
""Color"": ""#2C56A6""
},
{
""Name"": ""32x"",
""Color"": ""#A32323""
},
{
""Name"": ""Performance"",
""Color"": ""#21A154""
}
    ],
    ""Items"": [
      {
""Name"": ""Pack Name 1"",
""Artist"": ""Artist 1"",
""DownloadLink"": ""https://google.com"",
""Filters"": [""PvP""]
},
{
""Name"": ""Pack Name 2"",
""Artist"": ""Artist 2"",
""DownloadLink"": ""https://google.com"",
""Filters"": [""32x""]
},
{
""Name"": ""Pack Name 3"",
""Artist"": ""Artist 3"",
""DownloadLink"": ""https://google.com"",
""Filters"": [""PvP"", ""32x""]
},
{
""Name"": ""Pack Name 4"",
""Artist"": ""Artist 4"",
""DownloadLink"": ""https://google.com"",
""Filters"": [""Performance"", ""32x""]
}
    ]
  }";
    
    /// <summary>
    /// Full catalogue, built once on load; filtering and searching read it but never change it.
    /// </summary>
    private List<TexturepackItem> _texturepacks = [];
    /// <summary>
    /// Visible subset; being observable, each Clear and Add updates the bound list without
    /// rebinding.
    /// </summary>
    private ObservableCollection<TexturepackItem> _texturepackItems = [];
    private Dictionary<string, string> _filters = new();
    
    
    public TexturepacksPage()
    {
        InitializeComponent();
        DataContext = this;
        // Bound once here, so later code must mutate _texturepackItems rather than replace it.
        VirtualizingItemsControl.ItemsSource = _texturepackItems;
        CollectionViewSource.GetDefaultView(VirtualizingItemsControl.ItemsSource);
    }

    /// <summary>
    /// Any download or parse failure shows a message and returns before any field or panel changes,
    /// leaving the page empty.
    /// </summary>
    private async void TexturepacksPage_OnLoaded(object sender, RoutedEventArgs e)
    {
        var root = new Root();
        try
        {
            using var httpClient = new HttpClient();
            var response = await httpClient.GetStringAsync("https://cdn.example/packs.json");
            root = JsonConvert.DeserializeObject<Root>(response);
        }
        catch (Exception ex)
        { 
            MessageBox.Show("Unable to get Texturepacks", ex.Message);
            return;
        }
        

        
        
        // Built before the items because each tag control looks up its colour here. A pack tag
        // absent from the filters throws KeyNotFoundException, and duplicate filter names throw at
        // ToDictionary.
        _filters = root.Filters.ToDictionary(x => x.Name, x => x.Color);
        
        // Every generated button shares RbOnChecked, which filters by the button's Content.
        foreach (var radioButton in root.Filters.Select(filter => new RadioButton
                 {
                     Cursor = Cursors.Hand,
                     Content = filter.Name,
                     Margin = new Thickness(12, 0, 0, 0),
                     Width = 98.25,
                     Height = 31.5,
                     Template = Application.Current.FindResource("ClientsFilterButtonTemplate") as ControlTemplate
                 }))
        {
            radioButton.Checked += RbOnChecked;
            RadioButtonStackPanel.Children.Add(radioButton);
        }

        // Tags keeps raw names for filtering, and TagControls holds one coloured control per tag
        // for display. For example, a pack tagged PvP and 32x gets two controls, each with its
        // background parsed from that tag's colour string.
        _texturepacks.AddRange(root.Items.Select(pack => new TexturepackItem
        {
            PackName = pack.Name,
            Artist = pack.Artist,
            BackgroundImage = pack.BackgroundImage is null ? null : new BitmapImage(new Uri(pack.BackgroundImage)),
            DownloadLink = pack.DownloadLink,
            Tags = pack.Filters,
            TagControls = pack.Filters.Select(filter => new ContentControl
            {
                Content = filter,
                Background = new SolidColorBrush((Color) ColorConverter.ConvertFromString(_filters[filter]))
            }).ToList()
        }));
        
        // Starts unfiltered: every pack is shown.
        foreach (var texturepack in _texturepacks)
        {
            _texturepackItems.Add(texturepack);
        }
    }

    private List<TexturepackItem> GenerateItems(int count, List<string> predefinedTags)
    {
        List<TexturepackItem> items = [];
        Random random = new Random();
        
        

        for (int i = 0; i < count; i++)
        {
            // Select 1 to 2 random tags from the predefined list
            var randomTags = predefinedTags
                .OrderBy(x => random.Next())
                .Take(random.Next(1, 3))
                .ToList();

            var packName = "Texture Pack " + i;
            var artist = "Artist " + i;
            
            items.Add(new TexturepackItem
            {
                PackName = packName,
                Artist = artist,
                Tags = randomTags,
                TagControls = randomTags.Select(filter => new ContentControl
                    {
                        Content = filter,
                        Background = new SolidColorBrush((Color) ColorConverter.ConvertFromString(_filters[filter]))
                    }).ToList()
            });

        }

        return items;
    }

    private void RbOnChecked(object sender, RoutedEventArgs e)
    {
        // A Checked event raised before loading, while _texturepacks is still empty, does nothing.
        if (!IsLoaded)
            return;

        var radioButton = sender as RadioButton;
        var filter = radioButton.Content as string;
        
        _texturepackItems.Clear();

        foreach (var texturepack in _texturepacks)
        {
            // Content "All" passes every pack; any other button keeps only packs whose Tags
            // contain its exact, case-sensitive text.
            if (filter != "All")
                if (!texturepack.Tags.Contains(filter ?? string.Empty))
                    continue;
            
            _texturepackItems.Add(texturepack);
        }
    }

    private void TextBoxBase_OnTextChanged(object sender, TextChangedEventArgs e)
    {
        if (!IsLoaded)
            return;
        
        _texturepackItems.Clear();

        // Case-insensitive substring match on the name over the full list, ignoring the checked
        // tag. For example, "name 3" keeps "Pack Name 3".
        foreach (var texturepack in _texturepacks.Where(texturepack => texturepack.PackName.Contains(SearchTextBox.Text, StringComparison.CurrentCultureIgnoreCase)))
        {
            _texturepackItems.Add(texturepack);
        }
    }

    private void SearchToggleButton_OnChecked(object sender, RoutedEventArgs e)
    {
        // Entering search mode replaces the tag-filtered list with name matches for the current
        // text; the handler never reads its arguments.
        TextBoxBase_OnTextChanged(null, null);
    }

    private void SearchToggleButton_OnUnchecked(object sender, RoutedEventArgs e)
    {
        // Leaving search mode restores the tag filter by replaying the checked radio button. If
        // none is checked, the search results stay.
        var radioButton = RadioButtonStackPanel.Children.OfType<RadioButton>().FirstOrDefault(rb => rb.IsChecked.GetValueOrDefault());
        if (radioButton != null)
        {
            RbOnChecked(radioButton, null);
        }
    }
}


/// <summary>
/// Shape of the downloaded JSON, which Newtonsoft.Json fills by matching property names.
/// </summary>
public class Root
{
    public List<Filter> Filters { get; set; }
    public List<Item> Items { get; set; }
}

public class Filter
{
    public string Name { get; set; }
    public string Color { get; set; }
}

/// <summary>
/// Each entry in Filters must match some Filter.Name; BackgroundImage, when present, is turned into
/// a Uri when items are built.
/// </summary>
public class Item
{
    public string Name { get; set; }
    public string Artist { get; set; }
    public string BackgroundImage { get; set; }
    public string DownloadLink { get; set; }
    public List<string> Filters { get; set; }
}
