/*
 * Runs the dialog and blur transitions on elements that MainWindow exposes through static fields,
 * so those fields must be set before OpenDialog runs. OpenDialog shows the dialog grid, blurs the
 * main grid through BlurElement, scales the dialog frame up and fades in a dark backdrop, each
 * over 250 ms.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace ModInjector2;

public static class Animations
{
    /// <summary>
    /// Async void, so callers cannot await it; for a fade to 0, removing the blur happens after the
    /// call has returned.
    /// </summary>
    public static async void BlurElement(FrameworkElement control, double fromRadius, double toRadius,
        TimeSpan duration)
    {
        var blurAnimation = new DoubleAnimation
        {
            From = fromRadius,
            To = toRadius,
            Duration = duration
        };

        control.Effect = new BlurEffect();

        control.Effect.BeginAnimation(BlurEffect.RadiusProperty, blurAnimation);

        // Only a fade back to 0 removes the effect, and only after the full duration, so the
        // animation finishes first.
        if (toRadius != 0) return;
        await Task.Delay(duration);
        control.Effect = null;
    }

    public static void OpenDialog()
    {
        MainWindow._DialogGrid.Visibility = Visibility.Visible;

        BlurElement(MainWindow._MainGrid, 0, 16, TimeSpan.FromMilliseconds(250));

        var scaleXAnimation = new DoubleAnimation()
        {
            Duration = new Duration(TimeSpan.FromMilliseconds(250)),
            EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut },
            To = 1d
        };
        // A copy is needed because the target and path are attached to the timeline itself, and X
        // and Y need different paths.
        var scaleYAnimation = scaleXAnimation.Clone();

        var scaleStoryboard = new Storyboard();
        scaleStoryboard.Children.Add(scaleXAnimation);
        scaleStoryboard.Children.Add(scaleYAnimation);

        Storyboard.SetTarget(scaleXAnimation, MainWindow._DialogFrame);
        Storyboard.SetTarget(scaleYAnimation, MainWindow._DialogFrame);
        // The paths assume the frame's RenderTransform has ScaleX and ScaleY; with no From set,
        // scaling starts from their current values.
        Storyboard.SetTargetProperty(scaleXAnimation, new PropertyPath("RenderTransform.ScaleX"));
        Storyboard.SetTargetProperty(scaleYAnimation, new PropertyPath("RenderTransform.ScaleY"));
        scaleStoryboard.Begin(MainWindow._DialogFrame);

        var dimmingAnimation = new DoubleAnimation
        {
            From = 0,
            To = 0.5,
            Duration = TimeSpan.FromMilliseconds(250)
        };
        MainWindow._DialogGrid.Background = new SolidColorBrush { Color = Colors.Black, Opacity = 0 };
        MainWindow._DialogGrid.Background.BeginAnimation(Brush.OpacityProperty, dimmingAnimation);
    }
}
