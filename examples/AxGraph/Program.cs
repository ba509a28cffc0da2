/*
 * Connects an ActiveX chart wrapper to a chart object by hand, exercises its properties and
 * methods, and prints what comes back. The object is written into AxHost's private instance field
 * through reflection before AttachInterfaces runs, because the wrapper takes its interfaces from
 * the object AxHost holds. The wrapper's event multicaster is then advised on the connection point
 * for the chart's events interface, so events the chart raises reach the C# handlers. At the end
 * the program raises mouse events on the chart object directly to show them arriving through that
 * path, and then unadvises the sink.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using AxGraph;
using SmartGraphStandIn;

namespace AxGraphExample
{
    // Drives the chart through its AxHost wrapper. Mono cannot create an ActiveX control, so this
    // does AxHost's part by hand: it hands the control to the wrapper and connects the wrapper's
    // event sink to the control's connection point, as AxHost does on Windows.
    class Program
    {
        static void Main(string[] args)
        {
            AxSmartGraph chart = new AxSmartGraph();
            // With no control attached the colour lives in AxHost itself.
            chart.BackColor = Color.White;
            Console.WriteLine("back colour before the control is attached: " + chart.BackColor.Name);

            SmartGraphControl control = new SmartGraphControl(640, 480);
            typeof(AxHost).GetField("instance", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(chart, control);
            typeof(AxSmartGraph).GetMethod("AttachInterfaces", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chart, null);

            IConnectionPoint point;
            // The events interface's GUID selects the connection point the multicaster must join.
            Guid events = typeof(Graph._ISmartGraphEvents).GUID;
            ((IConnectionPointContainer)control).FindConnectionPoint(ref events, out point);
            int cookie;
            // The cookie identifies this connection and is handed back to Unadvise at the end.
            point.Advise(new AxSmartGraphEventMulticaster(chart), out cookie);
            chart.LButtonDown += delegate(object sender, _ISmartGraphEvents_LButtonDownEvent e) { Console.WriteLine("LButtonDown at " + e.xPos + "," + e.yPos + " wParam " + e.wParam); };
            chart.LButtonUp += delegate(object sender, _ISmartGraphEvents_LButtonUpEvent e) { Console.WriteLine("LButtonUp at " + e.xPos + "," + e.yPos + " wParam " + e.wParam); };
            chart.MouseMoveEvent += delegate(object sender, _ISmartGraphEvents_MouseMoveEvent e) { Console.WriteLine("MouseMove at " + e.xPos + "," + e.yPos + " wParam " + e.wParam); };

            chart.Title = "Soundtrack level";
            chart.xLable = "sample";
            chart.yLable = "level";
            chart.Columns = 10;
            chart.Rows = 4;
            chart.MarginLeft = 50;
            chart.MarginTop = 30;
            chart.MarginRight = 20;
            chart.MarginBottom = 40;
            chart.SetPlotType(1);
            Console.WriteLine("title: " + chart.Title + ", axes: " + chart.xLable + " / " + chart.yLable + ", grid " + chart.Columns + "x" + chart.Rows);
            int plotType = 0;
            // The plot type comes back through a ref parameter, so the variable needs a starting
            // value.
            chart.GetPlotType(ref plotType);
            Console.WriteLine("plot type: " + plotType);

            // 201 samples with x from 0 to 200 and y = sin(x / 20); for example, x = 20 gives
            // sin(1), about 0.84.
            double[] x = new double[201];
            double[] y = new double[201];
            for (int i = 0; i < x.Length; i++)
            {
                x[i] = i;
                y[i] = Math.Sin(i / 20.0);
            }
            // The arrays are passed as a reference to their first element together with the sample
            // count.
            chart.SetData(ref x[0], ref y[0], x.Length, false);
            chart.ShowGrid(true);
            chart.UpdateGraph();

            int left, top, right, bottom;
            chart.GetClientRect(out left, out top, out right, out bottom);
            Console.WriteLine("client rectangle: " + left + "," + top + " - " + right + "," + bottom);
            chart.GetPlotRect(out left, out top, out right, out bottom);
            Console.WriteLine("plot rectangle: " + left + "," + top + " - " + right + "," + bottom);

            // Each zoom step prints the displayed sample range, so the effect of each call can be
            // compared with the one before.
            PrintRange(chart, "after SetData");
            chart.ZoomIn(40, 120);
            PrintRange(chart, "after ZoomIn(40, 120)");
            chart.ZoomInByPercent(25, 50);
            PrintRange(chart, "after ZoomInByPercent(25, 50)");
            chart.ZoomOut();
            PrintRange(chart, "after ZoomOut");
            chart.Reset();
            PrintRange(chart, "after Reset");

            // These calls raise events on the chart object itself; they reach the handlers above
            // only through the advised multicaster.
            control.RaiseMouseMove(100, 200, 0);
            control.RaiseLButtonDown(120, 210, 1);
            control.RaiseLButtonUp(180, 215, 0);
            point.Unadvise(cookie);
        }

        static void PrintRange(AxSmartGraph chart, string when)
        {
            long start, end;
            chart.GetDisplayedRange(out start, out end);
            Console.WriteLine("displayed samples " + when + ": " + start + " to " + end);
        }
    }
}
