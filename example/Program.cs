// The start, doing the plug-in's part: starts App, drags the time bar's selection to the two
// arguments on the plug-in's loop and prints the rows that the grid shows.
using System;
using RadTimeBarExampleApp;
using Telerik.Windows.Controls;

App app = new App();
app.Start();
MainPage page = (MainPage)app.RootVisual;
RadTimeBar timeBar = (RadTimeBar)page.FindName("xRadTimeBar");
app.Run(() => timeBar.SelectionStart = DateTime.Parse(args[0]));
app.Run(() => timeBar.SelectionEnd = DateTime.Parse(args[1]));
foreach (SalesDataItem row in ((RadGridView)page.FindName("xRadGridView")).Items)
    Console.WriteLine($"{row.id} {row.datadate:yyyy-MM-dd HH:mm} {row.salestotal} {row.marketingspend} {row.region} {row.hitgoal}");
