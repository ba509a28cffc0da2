/*
 * Checks that the AxSmartGraph host wrapper forwards its members to a SmartGraphControl placed
 * inside it by reflection, not by a real ActiveX activation. Attach writes the control into
 * AxHost's private instance field and then invokes AttachInterfaces, and the property and method
 * tests only work on wrappers made that way. The event test needs no control: it raises events
 * through an AxSmartGraphEventMulticaster that is handed the wrapper. The last test uses a bare
 * wrapper to show which members still work with nothing attached.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AxGraph;
using SmartGraphStandIn;
using Xunit;

namespace PelbeVex.Tests.Graph
{
    public class AxSmartGraphTests
    {
        // AxHost's part, which Mono cannot do: the created control goes into AxHost's instance, then AttachInterfaces.
        static AxSmartGraph Attach(SmartGraphControl control)
        {
            AxSmartGraph chart = new AxSmartGraph();
            // The field is set before AttachInterfaces runs, because that call works from the
            // instance it finds there.
            typeof(AxHost).GetField("instance", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(chart, control);
            typeof(AxSmartGraph).GetMethod("AttachInterfaces", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chart, null);
            return chart;
        }

        [Fact]
        public void PropertiesReachTheAttachedControl()
        {
            SmartGraphControl control = new SmartGraphControl(300, 200);
            AxSmartGraph chart = Attach(control);
            chart.Title = "level";
            chart.xLable = "time";
            chart.yLable = "dB";
            chart.Columns = 8;
            chart.Rows = 4;
            chart.MarginLeft = 1;
            chart.MarginTop = 2;
            chart.MarginRight = 3;
            chart.MarginBottom = 4;
            // The first assertion reads the control itself, which shows each setter forwarded its
            // value; the second reads back through the wrapper's getters.
            Assert.Equal(new object[] { "level", "time", "dB", 8, 4, 1, 2, 3, 4 },
                new object[] { control.Title, control.xLable, control.yLable, control.Columns, control.Rows, control.MarginLeft, control.MarginTop, control.MarginRight, control.MarginBottom });
            Assert.Equal(new object[] { "level", "time", "dB", 8, 4, 1, 2, 3, 4 },
                new object[] { chart.Title, chart.xLable, chart.yLable, chart.Columns, chart.Rows, chart.MarginLeft, chart.MarginTop, chart.MarginRight, chart.MarginBottom });
        }

        [Fact]
        public void MethodsReachTheAttachedControlAndReturnItsAnswers()
        {
            AxSmartGraph chart = Attach(new SmartGraphControl(300, 200));
            double[] x = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
            double[] y = { 5, 4, 3, 2, 1, 0, 1, 2, 3, 4, 5 };
            // The arrays are passed by reference to their first element, with a count of 11, so
            // the full displayed range is the index range 0 to 10.
            chart.SetData(ref x[0], ref y[0], x.Length, false);
            long start, end;
            chart.GetDisplayedRange(out start, out end);
            Assert.Equal(new long[] { 0, 10 }, new[] { start, end });
            chart.ZoomIn(2, 8);
            chart.ZoomInByPercent(40, 60);
            chart.GetDisplayedRange(out start, out end);
            Assert.Equal(new long[] { 4, 6 }, new[] { start, end });
            // The view was 2..8 before the percentage zoom, and ZoomOut brings 2..8 back, so zooms
            // stack and each ZoomOut undoes one of them; Reset then goes straight back to 0..10.
            chart.ZoomOut();
            chart.GetDisplayedRange(out start, out end);
            Assert.Equal(new long[] { 2, 8 }, new[] { start, end });
            chart.Reset();
            chart.GetDisplayedRange(out start, out end);
            Assert.Equal(new long[] { 0, 10 }, new[] { start, end });

            chart.MarginLeft = 10;
            chart.MarginBottom = 20;
            int left, top, right, bottom;
            chart.GetPlotRect(out left, out top, out right, out bottom);
            // On the 300 x 200 control, a left margin of 10 and a bottom margin of 20 leave the
            // plot at 10..300 across and 0..180 down; this new control's top and right margins are
            // still 0.
            Assert.Equal(new[] { 10, 0, 300, 180 }, new[] { left, top, right, bottom });
            chart.SetPlotType(3);
            int plotType = 0;
            // GetPlotType fills a ref argument, so it starts at 0 to show that the 3 comes from
            // the control.
            chart.GetPlotType(ref plotType);
            Assert.Equal(3, plotType);
        }

        [Fact]
        public void EventsReachSubscribersWithTheirCoordinates()
        {
            AxSmartGraph chart = new AxSmartGraph();
            AxSmartGraphEventMulticaster sink = new AxSmartGraphEventMulticaster(chart);
            // Raised before any handler is attached: it must not throw, and the expected string
            // shows it left no trace.
            sink.MouseMove(1, 1, 0);
            string seen = "";
            // The sender comparison checks that the multicaster raises each event with the wrapper
            // itself as sender.
            chart.LButtonDown += (sender, e) => seen += (sender == chart) + " down " + e.xPos + "," + e.yPos + "," + e.wParam + ";";
            chart.LButtonUp += (sender, e) => seen += "up " + e.xPos + "," + e.yPos + "," + e.wParam + ";";
            chart.MouseMoveEvent += (sender, e) => seen += "move " + e.xPos + "," + e.yPos + "," + e.wParam + ";";
            sink.LButtonDown(10, 20, 1);
            sink.MouseMove(15, 25, 1);
            sink.LButtonUp(30, 40, 0);
            Assert.Equal("True down 10,20,1;move 15,25,1;up 30,40,0;", seen);
        }

        [Fact]
        public void WithNoControlAttachedColoursStayInTheHostAndOtherMembersThrow()
        {
            AxSmartGraph chart = new AxSmartGraph();
            // With no control attached the host keeps BackColor itself, while Title, MarginLeft
            // and ZoomOut throw because they need the control.
            chart.BackColor = Color.Navy;
            Assert.Equal(Color.Navy, chart.BackColor);
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => chart.Title);
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => chart.MarginLeft = 3);
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => chart.ZoomOut());
        }
    }
}
