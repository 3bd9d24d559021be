// What Silverlight's XAML build would generate for App.xaml, written once by hand.
using System;
using System.Windows;

namespace RadTimeBarExampleApp
{
    public partial class App : Application
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/RadTimeBarExampleApp;component/App.xaml", UriKind.Relative));
        }
    }
}
