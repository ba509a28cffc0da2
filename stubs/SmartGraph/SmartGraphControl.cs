// Stand-in for the SmartGraph ActiveX chart control (the object behind Graph.ISmartGraph).
// It draws nothing: it keeps its properties and data points, works out its rectangles from its
// size and margins, keeps the displayed range that zooming changes, and raises its events to the
// sinks advised on its connection point.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;

namespace SmartGraphStandIn
{
    public class SmartGraphControl : Graph.ISmartGraph, IConnectionPointContainer
    {
        private int width, height;
        private double[] xData = new double[0], yData = new double[0];
        private long startSample, endSample = -1;
        private readonly Stack<long[]> zoomHistory = new Stack<long[]>();
        private int plotType;
        private readonly EventConnectionPoint events;

        public SmartGraphControl(int width, int height)
        {
            this.width = width;
            this.height = height;
            events = new EventConnectionPoint(this);
        }

        public uint BackColor { get; set; }
        public uint BorderColor { get; set; }
        public uint ForeColor { get; set; }
        public string Title { get; set; }
        public string xLable { get; set; }
        public string yLable { get; set; }
        public int Columns { get; set; }
        public int Rows { get; set; }
        public int MarginBottom { get; set; }
        public int MarginTop { get; set; }
        public int MarginRight { get; set; }
        public int MarginLeft { get; set; }

        private bool gridShown;
        private int parentWindow;
        private string legendText;
        private int[] legendRect;

        // The arrays arrive as a reference to their first element: NumOfPoints values are read from there.
        public unsafe void SetData(ref double xData, ref double yData, int NumOfPoints, bool bResample)
        {
            fixed (double* px = &xData, py = &yData)
            {
                this.xData = Copy(px, NumOfPoints);
                this.yData = Copy(py, NumOfPoints);
            }
            Reset();
        }

        // The axis limits only matter for drawing, which the stand-in does not do.
        public void SetData2(ref double xData, ref double yData, int NumOfPoints, double xMin, double xMax, double yMin, double yMax, bool bResample)
        {
            SetData(ref xData, ref yData, NumOfPoints, bResample);
        }

        public void ShowGrid(bool bShow)
        {
            gridShown = bShow;
        }

        // Nothing is drawn, so there is nothing to refresh.
        public void UpdateGraph()
        {
        }

        public void SetPlotType(int nType)
        {
            plotType = nType;
        }

        public void GetPlotType(ref int PlotType)
        {
            PlotType = plotType;
        }

        public void GetClientRect(out int left, out int top, out int right, out int bottom)
        {
            left = 0;
            top = 0;
            right = width;
            bottom = height;
        }

        public void GetPlotRect(out int left, out int top, out int right, out int bottom)
        {
            GetClientRect(out left, out top, out right, out bottom);
            left += MarginLeft;
            top += MarginTop;
            right -= MarginRight;
            bottom -= MarginBottom;
        }

        public void ZoomIn(int FromSample, int ToSample)
        {
            zoomHistory.Push(new long[] { startSample, endSample });
            long last = xData.Length - 1;
            startSample = Math.Max(0, Math.Min(FromSample, ToSample));
            endSample = Math.Min(last, Math.Max(FromSample, ToSample));
        }

        // Percentages of the whole record, 0 to 100.
        public void ZoomInByPercent(double FromPercent, double ToPercent)
        {
            long last = xData.Length - 1;
            ZoomIn((int)Math.Round(FromPercent * last / 100.0), (int)Math.Round(ToPercent * last / 100.0));
        }

        // Goes back to the range shown before the last zoom in; with none left, to the whole record.
        public void ZoomOut()
        {
            if (zoomHistory.Count == 0)
            {
                Reset();
                return;
            }
            long[] range = zoomHistory.Pop();
            startSample = range[0];
            endSample = range[1];
        }

        public void Reset()
        {
            zoomHistory.Clear();
            startSample = 0;
            endSample = xData.Length - 1;
        }

        public void GetDisplayedRange(out long nStartSample, out long nEndSample)
        {
            nStartSample = startSample;
            nEndSample = endSample;
        }

        public void SetLegendText(string strText, int top, int left, int bottom, int right)
        {
            legendText = strText;
            legendRect = new int[] { top, left, bottom, right };
        }

        public void SetParentWnd(int hWnd)
        {
            parentWindow = hWnd;
        }

        // What the control does when the user presses, releases or moves the mouse over it.
        public void RaiseLButtonDown(int xPos, int yPos, long wParam)
        {
            foreach (Graph._ISmartGraphEvents sink in events.Sinks())
                sink.LButtonDown(xPos, yPos, wParam);
        }

        public void RaiseLButtonUp(int xPos, int yPos, long wParam)
        {
            foreach (Graph._ISmartGraphEvents sink in events.Sinks())
                sink.LButtonUp(xPos, yPos, wParam);
        }

        public void RaiseMouseMove(int xPos, int yPos, long wParam)
        {
            foreach (Graph._ISmartGraphEvents sink in events.Sinks())
                sink.MouseMove(xPos, yPos, wParam);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(Graph._ISmartGraphEvents).GUID)
                throw new System.Runtime.InteropServices.COMException("No connection point for " + riid, EventConnectionPoint.CONNECT_E_NOCONNECTION);
            ppCP = events;
        }

        private static unsafe double[] Copy(double* p, int count)
        {
            double[] values = new double[count];
            for (int i = 0; i < count; i++)
                values[i] = p[i];
            return values;
        }
    }
}
