// Part of the plain stand-in for the Silverlight runtime: the page's elements, its browser window
// and the designer flag.
using System.Collections.Generic;

namespace System.Windows.Ink { }
namespace System.Windows.Media.Animation { }

namespace System.ComponentModel
{
    public static class DesignerProperties
    {
        public static bool IsInDesignTool { get; set; }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// Writes the script text to standard error instead of running it in the browser page as
        /// Silverlight does.
        /// </summary>
        public void Eval(string code)
        {
            Console.Error.WriteLine(code);
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class Grid : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
        public string Background { get; set; }

        public static void SetRow(FrameworkElement element, int value)
        {
            element.GridRow = value;
        }
    }

    public class RowDefinition
    {
        public string Height { get; set; }
    }
}
