/*
 * Shows one image with a magnifier effect driven by mouse input. Pressing the left button sizes
 * the lens from _zoomSize, moving feeds in the cursor position, and release sets its radius to 0.
 * The wheel resizes the lens or, with Shift held, changes magnification.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace ModInjector2;

public partial class ImageViewer
{
    private bool _magnificationSet;
    private double _zoomSize = 400;

    public ImageViewer(ImageSource imageSource)
    {
        InitializeComponent();
        MainImage.Source = imageSource;
    }

    private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        if (!_magnificationSet)
        {
            _magnificationSet = true;
            ZoomEffect.Magnification = 0.51f;
        }

        ZoomEffect.Resolution = new Size(ActualWidth, ActualHeight);
        // Radius is the lens size divided by twice the window width: for width 800 and _zoomSize
        // 400, 1 - (800 - 200) / 800 = 0.25.
        ZoomEffect.Radius = (float)(1 - (ActualWidth - _zoomSize / 2) / ActualWidth);
    }

    private void MainImage_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        ZoomEffect.Radius = 0;
    }

    private void MainImage_OnMouseMove(object sender, MouseEventArgs e)
    {
        ZoomEffect.MousePosition = Mouse.GetPosition(this);
    }

    private void ImageViewer_OnLoaded(object? sender, RoutedEventArgs e)
    {
        ZoomEffect.Resolution = new Size(ActualWidth, ActualHeight);
        ZoomEffect.Magnification = 0.5f;
    }

    private void UIElement_OnMouseWheel(object sender, MouseWheelEventArgs e)
    {
        if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
        {
            // One wheel notch with delta 120 changes magnification by 0.06, kept within 0 to 1.
            ZoomEffect.Magnification =
                Math.Clamp(ZoomEffect.Magnification + e.Delta * 0.0005f, 0, 1);
            return;
        }

        // The size moves by the raw delta and stays between 25 and the width minus 50.
        _zoomSize = Math.Clamp(_zoomSize + e.Delta, 25, ActualWidth - 50);
        ZoomEffect.Radius = (float)(1 - (ActualWidth - _zoomSize / 2) / ActualWidth);
    }
}
