/*
 * Configures the chart's date-based X axis and zoom limits once, then turns each time bar
 * selection change into a grid filter that keeps only rows whose datadate lies inside the selected
 * range.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Data;

namespace RadTimeBarExampleApp
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();

            xRadChart.DefaultView.ChartArea.EnableAnimations = false;
            xRadChart.DefaultView.ChartArea.EnableTransitionAnimations = true;
            xRadChart.DefaultView.ChartArea.AxisX.LabelStep = 5;
            xRadChart.DefaultView.ChartArea.AxisX.IsDateTime = true;
            xRadChart.DefaultView.ChartArea.AxisX.StepLabelLevelCount = 3;

            // Limits how narrow the X axis range can be zoomed, while ScrollAndZoom lets the user
            // both pan and zoom.
            xRadChart.DefaultView.ChartArea.ZoomScrollSettingsX.MinZoomRange = 0.02;
            xRadChart.DefaultView.ChartArea.ZoomScrollSettingsX.ScrollMode = ScrollMode.ScrollAndZoom;

        }

        private void xRadTimeBar_SelectionChanged(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            // Returns without filtering while the time bar field is still null, so an early event
            // cannot throw.
            if (xRadTimeBar == null)
                return;

            // Clearing first makes each selection replace the previous range instead of stacking
            // ANDed ranges that would shrink to their overlap.
            xRadGridView.FilterDescriptors.Clear();

            Telerik.Windows.Data.CompositeFilterDescriptor cf = new CompositeFilterDescriptor();
            cf.LogicalOperator = FilterCompositionLogicalOperator.And;
            // Both bounds are inclusive, so an item dated exactly at SelectionStart or
            // SelectionEnd stays visible.
            cf.FilterDescriptors.Add(new Telerik.Windows.Data.FilterDescriptor("datadate", Telerik.Windows.Data.FilterOperator.IsGreaterThanOrEqualTo, xRadTimeBar.SelectionStart));
            cf.FilterDescriptors.Add(new Telerik.Windows.Data.FilterDescriptor("datadate", Telerik.Windows.Data.FilterOperator.IsLessThanOrEqualTo, xRadTimeBar.SelectionEnd));
            xRadGridView.FilterDescriptors.Add(cf);
        }

        
    }
}
