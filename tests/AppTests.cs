/*
 * Runs the sample app end to end on the stub runtime. Each test gets a fresh App, starts it and
 * takes the MainPage that becomes its RootVisual. It then drives the page only through app.Run, so
 * dispatcher work is drained before anything is asserted. The dispatcher queue, the designer flag
 * and Console.Error are static, so a test that changes one restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using RadTimeBarExampleApp;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using Xunit;

// One class, so that the tests that touch the runtime's shared state run one at a time.
public class AppTests
{
    private readonly App app = new App();

    private MainPage Start()
    {
        app.Start();
        return (MainPage)app.RootVisual;
    }

    /// <summary>
    /// Each bound is set in its own app.Run call, so work that the change queues on the dispatcher
    /// has finished before the grid's Items are read; returns the ids of the rows still shown.
    /// </summary>
    private int[] Select(MainPage page, DateTime start, DateTime end)
    {
        var timeBar = (RadTimeBar)page.FindName("xRadTimeBar");
        app.Run(() => timeBar.SelectionStart = start);
        app.Run(() => timeBar.SelectionEnd = end);
        return ((RadGridView)page.FindName("xRadGridView")).Items.Cast<SalesDataItem>().Select(row => row.id).ToArray();
    }

    [Fact]
    public void StartShowsTheSalesDataInTheChartAndGrid()
    {
        MainPage page = Start();
        var data = ((SalesViewModel)page.DataContext).SalesData;
        var chart = (RadChart)page.FindName("xRadChart");
        Assert.Same(chart, ((RadTimeBar)page.FindName("xRadTimeBar")).Content);
        Assert.Same(data, chart.ItemsSource);
        Assert.Same(data, ((RadGridView)page.FindName("xRadGridView")).ItemsSource);
        Assert.Equal((1320, new DateTime(2011, 1, 1, 6, 0, 0)), (data.Count, data[3].datadate));
        Assert.Equal(("North", true, data[0].salestotal * 2, "South"), (data[0].region, data[0].hitgoal, data[0].marketingspend, data[1].region));
        ChartArea area = chart.DefaultView.ChartArea;
        Assert.Equal((false, true, 5, true, 3), (area.EnableAnimations, area.EnableTransitionAnimations, area.AxisX.LabelStep, area.AxisX.IsDateTime, area.AxisX.StepLabelLevelCount));
        Assert.Equal((0.02, ScrollMode.ScrollAndZoom), (area.ZoomScrollSettingsX.MinZoomRange, area.ZoomScrollSettingsX.ScrollMode));
    }

    [Fact]
    public void SelectionFiltersTheGridWithBothEndsInclusiveAndReplacesThePreviousFilter()
    {
        MainPage page = Start();
        // Rows start at midnight on 1 January, two hours apart (data[3] is 06:00), so 3 January
        // 00:00 to 10:00 covers ids 24 to 29, and both end rows are included; the next call
        // expects only 36 to 38, so the first filter no longer applies.
        Assert.Equal(Enumerable.Range(24, 6), Select(page, new DateTime(2011, 1, 3), new DateTime(2011, 1, 3, 10, 0, 0)));
        Assert.Equal(new[] { 36, 37, 38 }, Select(page, new DateTime(2011, 1, 4), new DateTime(2011, 1, 4, 4, 0, 0)));
    }

    [Fact]
    public void UnhandledExceptionIsReportedToThePage()
    {
        Start();
        TextWriter console = Console.Error;
        var page = new StringWriter();
        // The page reports the error through HtmlPage.Window.Eval, which the stub writes to
        // Console.Error; the expected script shows double quotes turned into single quotes and CR
        // LF written as an escaped \n.
        Console.SetError(page);
        try
        {
            app.Run(() => throw new InvalidOperationException("a \"b\"\r\nc"));
        }
        finally
        {
            Console.SetError(console);
        }
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'b'\\nc", page.ToString());
    }

    [Fact]
    public void DesignerGetsFewerRowsFurtherApart()
    {
        DesignerProperties.IsInDesignTool = true;
        try
        {
            var data = ((SalesViewModel)Start().DataContext).SalesData;
            Assert.Equal((132, new DateTime(2011, 1, 1, 10, 0, 0)), (data.Count, data[1].datadate));
        }
        finally
        {
            // Reset even on failure, since the flag is static and the other tests expect the full
            // 1320 rows.
            DesignerProperties.IsInDesignTool = false;
        }
    }

    [Fact]
    public void NewSalesDataIsAnnouncedOnceAndRebound()
    {
        MainPage page = Start();
        var model = (SalesViewModel)page.DataContext;
        var changed = new List<string>();
        model.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
        var data = new ObservableCollection<SalesDataItem>();
        // Assigning the same collection a second time must not raise PropertyChanged again; the
        // grid follows because the loader's binding rereads SalesData on that event.
        model.SalesData = data;
        model.SalesData = data;
        Assert.Equal(new[] { "SalesData" }, changed);
        Assert.Same(data, ((RadGridView)page.FindName("xRadGridView")).ItemsSource);
        Assert.Throws<ArgumentException>(() => model.OnPropertyChanged(null));
        Assert.Throws<ArgumentException>(() => model.OnPropertyChanged(""));
    }
}
