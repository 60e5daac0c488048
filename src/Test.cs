/*
 * Defines a user control with three inheritable boolean attached properties: IsGrid, IsChecked and
 * IsCollapsed. Each is exposed through static Get and Set accessors and an instance wrapper that
 * reads and writes the value on the control itself. Because they are registered with Inherits, a
 * value set on an ancestor element flows down to descendants that set none of their own.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModInjector2
{
    public class Test : UserControl
    {
        /// <summary>
        /// Plain CLR properties with defaults, not dependency properties, so changing them raises
        /// no property change notification.
        /// </summary>
        public string ClientName { get; set; } = "Hello World";
        public string Version { get; set; } = "1.21.4x";
        public int Type { get; set; }

        /// <summary>
        /// Registering it as attached lets any element, not only Test, carry the value; the default
        /// is false.
        /// </summary>
        public static readonly DependencyProperty IsGridProperty = DependencyProperty.RegisterAttached(
            "IsGrid", typeof(bool), typeof(Test),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static bool GetIsGrid(DependencyObject target)
        {
            return (bool)target.GetValue(IsGridProperty);
        }

        public static void SetIsGrid(DependencyObject target, bool value)
        {
            target.SetValue(IsGridProperty, value);
        }

        /// <summary>
        /// The wrapper goes through the same accessors, so reading it returns an inherited ancestor
        /// value when none is set locally.
        /// </summary>
        public bool IsGrid
        {
            get => GetIsGrid(this);
            set => SetIsGrid(this, value);
        }

        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.RegisterAttached(
            "IsChecked", typeof(bool), typeof(Test),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));


        public static bool GetIsChecked(DependencyObject target)
        {
            return (bool)target.GetValue(IsCheckedProperty);
        }

        public static void SetIsChecked(DependencyObject target, bool value)
        {
            target.SetValue(IsCheckedProperty, value);
        }

        public bool IsChecked
        {
            get => GetIsChecked(this);
            set => SetIsChecked(this, value);
        }

        public static readonly DependencyProperty IsCollapsedProperty = DependencyProperty.RegisterAttached(
            "IsCollapsed", typeof(bool), typeof(Test),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));


        public static bool GetIsCollapsed(DependencyObject target)
        {
            return (bool)target.GetValue(IsCollapsedProperty);
        }

        public static void SetIsCollapsed(DependencyObject target, bool value)
        {
            target.SetValue(IsCollapsedProperty, value);
        }

        public bool IsCollapsed
        {
            get => GetIsCollapsed(this);
            set => SetIsCollapsed(this, value);
        }
    }
}
