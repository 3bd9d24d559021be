// What Silverlight's XAML build would generate for MainPage.xaml, written once by hand.
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace RadTimeBarExampleApp
{
    public partial class MainPage : UserControl
    {
        internal Grid LayoutRoot;
        internal RadTimeBar xRadTimeBar;
        internal RadChart xRadChart;
        internal RadGridView xRadGridView;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/RadTimeBarExampleApp;component/MainPage.xaml", UriKind.Relative));
            this.LayoutRoot = (Grid)this.FindName("LayoutRoot");
            this.xRadTimeBar = (RadTimeBar)this.FindName("xRadTimeBar");
            this.xRadChart = (RadChart)this.FindName("xRadChart");
            this.xRadGridView = (RadGridView)this.FindName("xRadGridView");
        }
    }
}
