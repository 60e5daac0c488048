// Stand-in for WpfToolkit.Controls.VirtualizingItemsControl from the VirtualizingWrapPanel package:
// an ItemsControl whose items wrap. It does not virtualize.
using System.Windows;
using System.Windows.Controls;

namespace WpfToolkit.Controls;

public class VirtualizingItemsControl : ItemsControl
{
    public VirtualizingItemsControl()
    {
        ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
    }
}
