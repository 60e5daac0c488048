using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
namespace ModInjector2.Pages {
    /// <summary>
    /// TexturepacksPage
    /// </summary>
    public partial class TexturepacksPage : System.Windows.Controls.Page, System.Windows.Markup.IComponentConnector {
        
        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "9.0.7.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Myna Launcher;component/pages/texturepackspage.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\Pages\TexturepacksPage.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "9.0.7.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "9.0.7.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            
            #line 42 "..\..\..\..\..\Pages\TexturepacksPage.xaml"
            ((ModInjector2.Pages.TexturepacksPage)(target)).Loaded += new System.Windows.RoutedEventHandler(this.TexturepacksPage_OnLoaded);
            
            #line default
            #line hidden
            break;
            case 2:
            this.RadioButtonStackPanel = ((System.Windows.Controls.StackPanel)(target));
            break;
            case 3:
            
            #line 46 "..\..\..\..\..\Pages\TexturepacksPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Checked += new System.Windows.RoutedEventHandler(this.RbOnChecked);
            
            #line default
            #line hidden
            break;
            case 4:
            this.SearchBorder = ((System.Windows.Controls.Border)(target));
            break;
            case 5:
            this.SearchBackgroundBrush = ((System.Windows.Media.SolidColorBrush)(target));
            break;
            case 6:
            this.SearchToggleButton = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 58 "..\..\..\..\..\Pages\TexturepacksPage.xaml"
            this.SearchToggleButton.Checked += new System.Windows.RoutedEventHandler(this.SearchToggleButton_OnChecked);
            
            #line default
            #line hidden
            
            #line 58 "..\..\..\..\..\Pages\TexturepacksPage.xaml"
            this.SearchToggleButton.Unchecked += new System.Windows.RoutedEventHandler(this.SearchToggleButton_OnUnchecked);
            
            #line default
            #line hidden
            break;
            case 7:
            this.SearchTextBox = ((System.Windows.Controls.TextBox)(target));
            
            #line 62 "..\..\..\..\..\Pages\TexturepacksPage.xaml"
            this.SearchTextBox.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.TextBoxBase_OnTextChanged);
            
            #line default
            #line hidden
            break;
            case 8:
            this.TexturepacksScrollViewer = ((System.Windows.Controls.ScrollViewer)(target));
            break;
            case 9:
            this.VirtualizingItemsControl = ((WpfToolkit.Controls.VirtualizingItemsControl)(target));
            break;
            default:
            this._contentLoaded = true;
            break;
            }
        }
    }
}

namespace ModInjector2.Pages {
    
    
    /// <summary>
    /// TexturepacksPage
    /// </summary>
    public partial class TexturepacksPage : Page, System.Windows.Markup.IComponentConnector {
        
        #line 49 "..\..\..\..\..\Pages\TexturepacksPage.xaml"
        internal System.Windows.Controls.StackPanel RadioButtonStackPanel;
        
        #line default
        #line hidden
        
        
        #line 52 "..\..\..\..\..\Pages\TexturepacksPage.xaml"
        internal System.Windows.Controls.Border SearchBorder;
        
        #line default
        #line hidden
        
        
        #line 54 "..\..\..\..\..\Pages\TexturepacksPage.xaml"
        internal System.Windows.Media.SolidColorBrush SearchBackgroundBrush;
        
        #line default
        #line hidden
        
        
        #line 58 "..\..\..\..\..\Pages\TexturepacksPage.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton SearchToggleButton;
        
        #line default
        #line hidden
        
        
        #line 62 "..\..\..\..\..\Pages\TexturepacksPage.xaml"
        internal System.Windows.Controls.TextBox SearchTextBox;
        
        #line default
        #line hidden
        
        
        #line 71 "..\..\..\..\..\Pages\TexturepacksPage.xaml"
        internal System.Windows.Controls.ScrollViewer TexturepacksScrollViewer;
        
        #line default
        #line hidden
        
        
        #line 72 "..\..\..\..\..\Pages\TexturepacksPage.xaml"
        internal WpfToolkit.Controls.VirtualizingItemsControl VirtualizingItemsControl;
        
        #line default
        #line hidden
    }
}
