/*
 * Fills the most recently constructed MessageBox page from static methods. The constructor copies
 * the page's named controls into static fields. Show and ShowAsync set the title and text, replace
 * the buttons with one per label and open the dialog. A button click records its index and runs
 * Close, which animates the overlay away but keeps the page in the frame.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ModInjector2.Pages;

public partial class MessageBox
{
    /// <summary>
    /// These are static so the static methods can reach them without an instance. They stay null
    /// until a page is constructed, and the ! uses then throw.
    /// </summary>
    private static TextBlock? _titleTextBlock;
    private static TextBlock? _contentTextBlock;
    private static WrapPanel? _buttonsWrapPanel;

    public MessageBox()
    {
        InitializeComponent();

        _titleTextBlock = TitleTextBlock;
        _contentTextBlock = ContentTextBlock;
        _buttonsWrapPanel = ButtonsWrapPanel;
    }

    public static int Show(string title, string content, List<string>? buttons = null)
    {
        // Clearing first drops the previous call's buttons and handlers, so indexes start at 0
        // again.
        _buttonsWrapPanel!.Children.Clear();
        
        Animations.OpenDialog();

        buttons ??= ["Ok"];

        var result = 0;

        _titleTextBlock!.Text = title;
        _contentTextBlock!.Text = content;
        
        var pagesButtons = buttons.Select(button => new Button
        {
            Content = button
        }).ToList();
        
        foreach (var button in pagesButtons)
        {
            button.Click += (sender, e) =>
            {
                result = _buttonsWrapPanel.Children.IndexOf(sender as UIElement);
                _ = Close();
            };
            
            _buttonsWrapPanel.Children.Add(button);
        }

        return result;
    }

    public static async Task<int> ShowAsync(string title, string content, List<string>? buttons = null)
    {
        _buttonsWrapPanel!.Children.Clear();
        
        Animations.OpenDialog();
        
        // The count starts at zero, so WaitAsync waits until a click releases it. The semaphore is
        // local to this call.
        var semaphore = new SemaphoreSlim(0);

        buttons ??= ["Ok"];
        
        var result = 0;
        
        _titleTextBlock!.Text = title;
        _contentTextBlock!.Text = content;
        
        var pagesButtons = buttons.Select(button => new Button
        {
            Content = button
        }).ToList();
        
        foreach (var button in pagesButtons)
        {
            button.Click += async (sender, e) =>
            {
                // The result is the button's position in the panel, which equals its index in the
                // list: for ["Yes", "No"], clicking No gives 1. It is written before Release so
                // the awaiting code reads the clicked value, and Release waits for the close so a
                // dialog opened next is not hidden by it.
                result = _buttonsWrapPanel.Children.IndexOf(sender as UIElement);
                await Close();
                semaphore.Release();
            };
            
            _buttonsWrapPanel.Children.Add(button);
        }
        
         await semaphore.WaitAsync();

         return result;
    }

    /// <summary>
    /// The task ends once the 250 ms shrink and fade have run and the overlay is hidden; Show does
    /// not wait for it. Unlike the page handlers it does not navigate, so the MessageBox page stays
    /// loaded for the next call.
    /// </summary>
    private static async Task Close()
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
    }
}
