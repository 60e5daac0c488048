/*
 * Closes the dialog overlay held in MainWindow's static grid and frame. Its one button shrinks the
 * frame to zero scale and fades the backdrop over 250 ms, then hides the overlay and loads the
 * MessageBox page back into the frame.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ModInjector2.Pages;

public partial class ConfigDialog
{
    public ConfigDialog()
    {
        InitializeComponent();
    }
    
    private async void ButtonBase_OnClick(object sender, RoutedEventArgs e)
    {
        
        Animations.BlurElement(MainWindow._MainGrid, 16, 0, TimeSpan.FromMilliseconds(250));
        
        // One template is cloned per axis because each timeline in a storyboard carries a single
        // target property. Both scales reach 0, and the property paths require the frame's
        // RenderTransform to expose ScaleX and ScaleY.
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

        // The wait matches the 250 ms animations, so the grid is hidden only after the fade ends.
        // Navigating creates a MessageBox whose constructor rebinds the static fields that Show
        // and ShowAsync write to.
        await Task.Delay(250);
        MainWindow._DialogGrid.Visibility = Visibility.Hidden;
        MainWindow._DialogFrame.Navigate(new Uri("/Myna Launcher;component/Pages/MessageBox.xaml", UriKind.Relative));
    }
}
