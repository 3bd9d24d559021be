// A small replacement for the chart, time bar and grid control library that src/ and MainPage.xaml
// use: only the members they call, written from those callers, drawing nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Data;

namespace Telerik.Windows
{
    public class RadRoutedEventArgs : EventArgs { }
}

namespace Telerik.Windows.Controls
{
    public class RadTimeBar : FrameworkElement
    {
        private DateTime selectionStart, selectionEnd;
        public object Content { get; set; }
        public event EventHandler<RadRoutedEventArgs> SelectionChanged;

        public DateTime SelectionStart { get { return selectionStart; } set { Move(ref selectionStart, value); } }
        public DateTime SelectionEnd { get { return selectionEnd; } set { Move(ref selectionEnd, value); } }

        private void Move(ref DateTime bound, DateTime value)
        {
            if (bound == value)
                return;
            bound = value;
            SelectionChanged?.Invoke(this, new RadRoutedEventArgs());
        }
    }

    public class RadChart : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }
        public ChartDefaultView DefaultView { get; } = new ChartDefaultView();
    }

    public class RadGridView : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }
        public List<IFilterDescriptor> FilterDescriptors { get; } = new List<IFilterDescriptor>();

        // The rows shown: those that pass every filter.
        public IEnumerable<object> Items { get { return ItemsSource.Cast<object>().Where(row => FilterDescriptors.All(filter => filter.Matches(row))); } }
    }
}

namespace Telerik.Windows.Controls.Charting
{
    public enum ScrollMode { None, ScrollAndZoom }

    public class ChartDefaultView
    {
        public ChartArea ChartArea { get; } = new ChartArea();
    }

    public class ChartArea
    {
        public bool EnableAnimations { get; set; } = true;
        public bool EnableTransitionAnimations { get; set; }
        public ChartAxis AxisX { get; } = new ChartAxis();
        public ZoomScrollSettings ZoomScrollSettingsX { get; } = new ZoomScrollSettings();
    }

    public class ChartAxis
    {
        public int LabelStep { get; set; }
        public bool IsDateTime { get; set; }
        public int StepLabelLevelCount { get; set; }
    }

    public class ZoomScrollSettings
    {
        public double MinZoomRange { get; set; }
        public ScrollMode ScrollMode { get; set; }
    }
}

namespace Telerik.Windows.Data
{
    public interface IFilterDescriptor
    {
        bool Matches(object row);
    }

    public enum FilterOperator { IsLessThanOrEqualTo, IsGreaterThanOrEqualTo }

    public enum FilterCompositionLogicalOperator { And }

    /// <summary>
    /// Only two operators exist here, and any operator other than IsLessThanOrEqualTo compares as
    /// greater-or-equal, whereas the library's FilterDescriptor also offers equality, text and
    /// other operators.
    /// </summary>
    public class FilterDescriptor : IFilterDescriptor
    {
        private readonly string member;
        private readonly FilterOperator filterOperator;
        private readonly object value;

        public FilterDescriptor(string member, FilterOperator filterOperator, object value)
        {
            this.member = member;
            this.filterOperator = filterOperator;
            this.value = value;
        }

        // A member that the row lacks matches nothing.
        public bool Matches(object row)
        {
            var property = row.GetType().GetProperty(member);
            if (property == null)
                return false;
            int order = Comparer.Default.Compare(property.GetValue(row), value);
            return filterOperator == FilterOperator.IsLessThanOrEqualTo ? order <= 0 : order >= 0;
        }
    }

    /// <summary>
    /// LogicalOperator is ignored and every child must match, unlike the library, whose composite
    /// filter also supports Or.
    /// </summary>
    public class CompositeFilterDescriptor : IFilterDescriptor
    {
        public FilterCompositionLogicalOperator LogicalOperator { get; set; }
        public List<IFilterDescriptor> FilterDescriptors { get; } = new List<IFilterDescriptor>();

        public bool Matches(object row)
        {
            return FilterDescriptors.All(filter => filter.Matches(row));
        }
    }
}
