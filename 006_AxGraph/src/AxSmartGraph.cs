/*
 * Wraps a COM graph control for hosting on a Windows Forms surface. AxSmartGraph derives from
 * AxHost, and once AttachInterfaces runs, the ocx field holds the control's ISmartGraph interface;
 * every property and method forwards through that field. Apart from BackColor and ForeColor, the
 * properties and public methods throw InvalidActiveXStateException while ocx is null, so they work
 * only after the control has been created. Events flow the other way: CreateSink hands an
 * AxSmartGraphEventMulticaster to the control's _ISmartGraphEvents connection point, and each
 * callback becomes an argument object passed to a Raise method that invokes the subscribed
 * delegates. DetachSink disconnects that connection.
 */
namespace AxGraph
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// ClsidAttribute tells AxHost which COM class to instantiate, and DefaultEvent makes
	/// LButtonDown the event the designer wires up by default.
	/// </summary>
	[DesignTimeVisible(true), System.Windows.Forms.AxHost.ClsidAttribute("{a2919a75-b379-4bbd-8d95-15beb3baa140}"), DefaultEvent("LButtonDown")]
	public class AxSmartGraph : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// Stays null until AttachInterfaces succeeds; a failed cast there is swallowed, so a null
		/// here is the signal every guarded member checks before forwarding.
		/// </summary>
		private Graph.ISmartGraph ocx;

		/// <summary>
		/// Sink object passed to the COM connection point; holding it in a field keeps it
		/// referenced while the connection is live.
		/// </summary>
		private AxSmartGraphEventMulticaster eventMulticaster;
		/// <summary>
		/// Token returned when the sink is connected; DetachSink needs it to disconnect, and it
		/// stays null if CreateSink failed.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

		#region Propietary events
		/// <summary>
		/// Backing delegates for the three custom events; each is null while it has no subscribers,
		/// which the Raise methods test before invoking.
		/// </summary>
		private _ISmartGraphEvents_LButtonDownEventHandler LButtonDownEvent;
		private _ISmartGraphEvents_LButtonUpEventHandler LButtonUpEvent;
		private _ISmartGraphEvents_MouseMoveEventHandler MouseMoveEvent_Event;
		#endregion Propietary events

		/// <summary>
		/// Passes the same class id as the ClsidAttribute; AxHost uses this string to create the
		/// control instance.
		/// </summary>
		public AxSmartGraph() : 
				base("a2919a75-b379-4bbd-8d95-15beb3baa140") {
		}

		[DispId(-501), Bindable(true), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ComAliasName("System.UInt32")]
		public override Color BackColor {
			[return: ComAliasName("System.UInt32")]
			get {
				// Falls back to the value stored on the base control when the COM control is
				// missing or PropsValid reports it not ready, so the designer can read a color
				// before the control exists.
				if (ocx != null && PropsValid()) {
					return GetColorFromOleColor(ocx.BackColor);
				}
				return base.BackColor;
			}

			[param: ComAliasName("System.UInt32")]
			set {
				// Stored on the base first so the value is kept even when ocx is still null; it is
				// pushed to the control only if one is attached.
				base.BackColor = value;
				if (ocx != null) {
					ocx.BackColor = GetOleColorFromColor(value);
				}
			}
		}

		[DispId(-503), Bindable(true), ComAliasName("System.UInt32"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color BorderColor {
			[return: ComAliasName("System.UInt32")]
			get {
	        	// Unlike BackColor and ForeColor there is no fallback to a stored value, so
	        	// reading or writing this before the control is attached always throws.
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("BorderColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
	        	}
	        	else {
	        		return GetColorFromOleColor(ocx.BorderColor);
	        	}
			}
			set {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("BorderColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
	        	}
	        	else {
	        		ocx.BorderColor = Convert.ToUInt32(GetOleColorFromColor(value));
	        	}
			}
		}


		[Browsable(true), Bindable(true), ComAliasName("System.UInt32"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-513)]

		public override Color ForeColor {
			[return: ComAliasName("System.UInt32")]
			get {
				// Same fallback pattern as BackColor: the control's value wins when available,
				// otherwise the base value is returned.
				if (ocx != null && PropsValid()) {
					return GetColorFromOleColor(ocx.ForeColor);
				}
				return base.ForeColor;
			}
			[param: ComAliasName("System.UInt32")]
			set {
				base.ForeColor = value;
				if (ocx != null) {
					ocx.ForeColor = GetOleColorFromColor(value);
				}
			}
		}


		/// <summary>
		/// Hidden serialization means the designer writes no code for this or the other custom
		/// properties, so they must be set at run time after the control is attached.
		/// </summary>
		[DispId(1), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]


		public virtual string Title {
			get {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("Title", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
	        	}
	        	else {
	        		return ocx.Title;
	        	}
			}
			set {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("Title", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
	        	}
	        	else {
	        		ocx.Title = Convert.ToString(value);
	        	}
			}
		}


		/// <summary>
		/// The name xLable is forwarded to the control's property of the same name.
		/// </summary>
		[DispId(2), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]


		public virtual string xLable {
			get {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("xLable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
	        	}
	        	else {
	        		return ocx.xLable;
	        	}
			}
			set {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("xLable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
	        	}
	        	else {
	        		ocx.xLable = Convert.ToString(value);
	        	}
			}
		}


		[DispId(3), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]


		public virtual string yLable {
			get {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("yLable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
	        	}
	        	else {
	        		return ocx.yLable;
	        	}
			}
			set {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("yLable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
	        	}
	        	else {
	        		ocx.yLable = Convert.ToString(value);
	        	}
			}
		}


		/// <summary>
		/// The value is passed to the control as is; no range check is made on this side for
		/// Columns, Rows or the margins.
		/// </summary>
		[DispId(4), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]


		public virtual int Columns {
			get {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("Columns", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
	        	}
	        	else {
	        		return Convert.ToInt32(ocx.Columns);
	        	}
			}
			set {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("Columns", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
	        	}
	        	else {
	        		ocx.Columns = Convert.ToInt32(value);
	        	}
			}
		}


		[DispId(5), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]


		public virtual int Rows {
			get {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("Rows", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
	        	}
	        	else {
	        		return Convert.ToInt32(ocx.Rows);
	        	}
			}
			set {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("Rows", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
	        	}
	        	else {
	        		ocx.Rows = Convert.ToInt32(value);
	        	}
			}
		}


		/// <summary>
		/// The four margin properties follow one pattern: guard on ocx, then read or write the
		/// control's value with Convert.ToInt32, which leaves an int unchanged.
		/// </summary>
		[DispId(6), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]


		public virtual int MarginBottom {
			get {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("MarginBottom", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
	        	}
	        	else {
	        		return Convert.ToInt32(ocx.MarginBottom);
	        	}
			}
			set {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("MarginBottom", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
	        	}
	        	else {
	        		ocx.MarginBottom = Convert.ToInt32(value);
	        	}
			}
		}


		[DispId(7), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]


		public virtual int MarginTop {
			get {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("MarginTop", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
	        	}
	        	else {
	        		return Convert.ToInt32(ocx.MarginTop);
	        	}
			}
			set {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("MarginTop", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
	        	}
	        	else {
	        		ocx.MarginTop = Convert.ToInt32(value);
	        	}
			}
		}


		[DispId(8), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]


		public virtual int MarginRight {
			get {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("MarginRight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
	        	}
	        	else {
	        		return Convert.ToInt32(ocx.MarginRight);
	        	}
			}
			set {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("MarginRight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
	        	}
	        	else {
	        		ocx.MarginRight = Convert.ToInt32(value);
	        	}
			}
		}


		[DispId(9), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]


		public virtual int MarginLeft {
			get {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("MarginLeft", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
	        	}
	        	else {
	        		return Convert.ToInt32(ocx.MarginLeft);
	        	}
			}
			set {
	        	if (ocx == null) {
	        		throw new InvalidActiveXStateException("MarginLeft", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
	        	}
	        	else {
	        		ocx.MarginLeft = Convert.ToInt32(value);
	        	}
			}
		}

		#region propietary events
		/// <summary>
		/// Synchronized add and remove lock on this instance, so two threads subscribing at once
		/// cannot lose a handler in the read-combine-write of the backing field.
		/// </summary>
		public event _ISmartGraphEvents_LButtonDownEventHandler LButtonDown {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				LButtonDownEvent = (_ISmartGraphEvents_LButtonDownEventHandler)Delegate.Combine(LButtonDownEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				LButtonDownEvent = (_ISmartGraphEvents_LButtonDownEventHandler)Delegate.Remove(LButtonDownEvent, value);
			}
		}

		public event _ISmartGraphEvents_LButtonUpEventHandler LButtonUp {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				LButtonUpEvent = (_ISmartGraphEvents_LButtonUpEventHandler)Delegate.Combine(LButtonUpEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				LButtonUpEvent = (_ISmartGraphEvents_LButtonUpEventHandler)Delegate.Remove(LButtonUpEvent, value);
			}
		}

		/// <summary>
		/// Named MouseMoveEvent, separate from the inherited Control.MouseMove; handlers on
		/// Control.MouseMove are not called by the RaiseOnMouseMoveEvent path.
		/// </summary>
		public event _ISmartGraphEvents_MouseMoveEventHandler MouseMoveEvent {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				MouseMoveEvent_Event = (_ISmartGraphEvents_MouseMoveEventHandler)Delegate.Combine(MouseMoveEvent_Event, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				MouseMoveEvent_Event = (_ISmartGraphEvents_MouseMoveEventHandler)Delegate.Remove(MouseMoveEvent_Event, value);
			}
		}
		#endregion propietary events




		/// <summary>
		/// Only one double per axis is passed by reference, together with numOfPoints; the wrapper
		/// forwards the references and the count unchanged and checks neither.
		/// </summary>
		public virtual void SetData(ref double xData, ref double yData, int numOfPoints, bool bResample) {
	        if (ocx == null) {
	        	throw new InvalidActiveXStateException("SetData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
	        }
	        else {
	        	ocx.SetData(ref xData, ref yData, numOfPoints, bResample);
	        }
		}

		/// <summary>
		/// Like SetData but also passes explicit axis bounds for x and y alongside the data.
		/// </summary>
		public virtual void SetData2([ComAliasName("System.Double&")] ref double xData, [ComAliasName("System.Double&")] ref double yData, int numOfPoints, double xMin, double xMax, double yMin, double yMax, bool bResample) {
	        if (ocx == null) {
	        	throw new InvalidActiveXStateException("SetData2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
	        }
	        else {
	        	ocx.SetData2(ref xData, ref yData, numOfPoints, xMin, xMax, yMin, yMax, bResample);
	        }
		}

		public virtual void ShowGrid(bool bShow) {
	        if (ocx == null) {
	        	throw new InvalidActiveXStateException("ShowGrid", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
	        }
	        else {
	        	ocx.ShowGrid(bShow);
	        }
		}

		public virtual void UpdateGraph() {
	        if (ocx == null) {
	        	throw new InvalidActiveXStateException("UpdateGraph", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
	        }
	        else {
	        	ocx.UpdateGraph();
	        }
		}

		public virtual void SetPlotType(int nType) {
	        if (ocx == null) {
	        	throw new InvalidActiveXStateException("SetPlotType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
	        }
	        else {
	        	ocx.SetPlotType(nType);
	        }
		}

		/// <summary>
		/// The four out values come from the control; when ocx is null the exception is thrown
		/// before any of them is assigned.
		/// </summary>
		public virtual void GetPlotRect(out int left, out int top, out int right, out int bottom) {
	        if (ocx == null) {
	        	throw new InvalidActiveXStateException("GetPlotRect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
	        }
	        else {
	        	ocx.GetPlotRect(out left, out top, out right, out bottom);
	        }
		}

		public virtual void GetClientRect(out int left, out int top, out int right, out int bottom) {
	        if (ocx == null) {
	        	throw new InvalidActiveXStateException("GetClientRect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
	        }
	        else {
	        	ocx.GetClientRect(out left, out top, out right, out bottom);
	        }
		}

		/// <summary>
		/// The sample indices go to the control as given; this side does not check their order or
		/// range.
		/// </summary>
		public virtual void ZoomIn(int fromSample, int toSample) {
	        if (ocx == null) {
	        	throw new InvalidActiveXStateException("ZoomIn", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
	        }
	        else {
	        	ocx.ZoomIn(fromSample, toSample);
	        }
		}

		public virtual void ZoomInByPercent(double fromPercent, double toPercent) {
	        if (ocx == null) {
	        	throw new InvalidActiveXStateException("ZoomInByPercent", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
	        }
	        else {
	        	ocx.ZoomInByPercent(fromPercent, toPercent);
	        }
		}

		public virtual void ZoomOut() {
	        if (ocx == null) {
	        	throw new InvalidActiveXStateException("ZoomOut", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
	        }
	        else {
	        	ocx.ZoomOut();
	        }
		}

		public virtual void Reset() {
	        if (ocx == null) {
	        	throw new InvalidActiveXStateException("Reset", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
	        }
	        else {
	        	ocx.Reset();
	        }
		}

		/// <summary>
		/// Both out values are filled by the control; nothing is assigned here when the guard
		/// throws.
		/// </summary>
		public virtual void GetDisplayedRange(out long nStartSample, out long nEndSample) {
	        if (ocx == null) {
	        	throw new InvalidActiveXStateException("GetDisplayedRange", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
	        }
	        else {
	        	ocx.GetDisplayedRange(out nStartSample, out nEndSample);
	        }
		}

		public virtual void SetLegendText(string strText, int top, int left, int bottom, int right) {
	        if (ocx == null) {
	        	throw new InvalidActiveXStateException("SetLegendText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
	        }
	        else {
	        	ocx.SetLegendText(strText, top, left, bottom, right);
	        }
		}

		public virtual void SetParentWnd(int hWnd) {
	        if (ocx == null) {
	        	throw new InvalidActiveXStateException("SetParentWnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
	        }
	        else {
	        	ocx.SetParentWnd(hWnd);
	        }
		}

		/// <summary>
		/// Because plotType is a ref parameter, the caller must initialise it before the call; the
		/// control writes the current type into it.
		/// </summary>
		public virtual void GetPlotType(ref int plotType) {
	        if (ocx == null) {
	        	throw new InvalidActiveXStateException("GetPlotType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
	        }
	        else {
	        	ocx.GetPlotType(ref plotType);
	        }
		}


		// Overrided to set up the EventMulticaster
		protected override void CreateSink() {
            // Uses ocx as the connection source, so it depends on AttachInterfaces having run
            // first; any failure is swallowed, leaving the control usable with no events raised.
            try {
                this.eventMulticaster = new AxSmartGraphEventMulticaster(this);
                // Connects the multicaster to the control's _ISmartGraphEvents connection point;
                // from then on control callbacks land in the multicaster's methods.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(Graph._ISmartGraphEvents));
            }
            catch (Exception) {
            }
		}

		// Overrided to clean up the EventMulticaster
		protected override void DetachSink() {
            try {
                // Stops the control from calling the multicaster; if cookie was never set, the
                // resulting exception is swallowed like any other failure here.
                this.cookie.Disconnect();
            }
            catch (Exception) {
            }
		}

		// The one that initialize this.ocx
		protected override void AttachInterfaces() {
            try {
                // GetOcx returns the created COM object, and the cast asks it for ISmartGraph; if
                // that fails, the catch leaves ocx null and every guarded member throws.
                this.ocx = (Graph.ISmartGraph)this.GetOcx();
            }
            catch (Exception) {
            }
		}


		#region propietary events
		/// <summary>
		/// Invoked by the multicaster when the control reports a left button press; with no
		/// subscribers the call does nothing.
		/// </summary>
		internal void RaiseOnLButtonDown(object sender, _ISmartGraphEvents_LButtonDownEvent e) {
			if ((LButtonDownEvent != null)) {
				LButtonDownEvent(sender, e);
			}
		}

		/// <summary>
		/// Same pattern for button release: forwards the multicaster's sender and arguments
		/// unchanged to the subscribed handlers.
		/// </summary>
		internal void RaiseOnLButtonUp(object sender, _ISmartGraphEvents_LButtonUpEvent e) {
			if ((LButtonUpEvent != null)) {
				LButtonUpEvent(sender, e);
			}
		}

		/// <summary>
		/// Forwards mouse-move callbacks to handlers of MouseMoveEvent through its own backing
		/// field.
		/// </summary>
		internal void RaiseOnMouseMoveEvent(object sender, _ISmartGraphEvents_MouseMoveEvent e) {
			if ((MouseMoveEvent_Event != null)) {
				MouseMoveEvent_Event(sender, e);
			}
		}
		#endregion propietary events

	}


	#region propietary events
	/// <summary>
	/// Handler signatures for the three custom events: sender is the AxSmartGraph, and the second
	/// argument carries the control's raw callback values.
	/// </summary>
	public delegate void _ISmartGraphEvents_LButtonDownEventHandler(object sender, _ISmartGraphEvents_LButtonDownEvent e);
	public delegate void _ISmartGraphEvents_LButtonUpEventHandler(object sender, _ISmartGraphEvents_LButtonUpEvent e);
	public delegate void _ISmartGraphEvents_MouseMoveEventHandler(object sender, _ISmartGraphEvents_MouseMoveEvent e);

	/// <summary>
	/// Argument holder for a button press; it does not derive from EventArgs and exposes the values
	/// as public mutable fields.
	/// </summary>
	public class _ISmartGraphEvents_LButtonDownEvent
	{
		public int xPos;
		public int yPos;
		public long wParam;

		/// <summary>
		/// Copies the callback's coordinates and wParam without any conversion, so handlers see
		/// exactly what the control reported.
		/// </summary>
		public _ISmartGraphEvents_LButtonDownEvent(int xPos, int yPos, long wParam) {
			this.xPos = xPos;
			this.yPos = yPos;
			this.wParam = wParam;
		}
	}


	/// <summary>
	/// Same three fields as the button-press arguments, filled from the LButtonUp callback.
	/// </summary>
	public class _ISmartGraphEvents_LButtonUpEvent
	{
		public int xPos;
		public int yPos;
		public long wParam;

		public _ISmartGraphEvents_LButtonUpEvent(int xPos, int yPos, long wParam) {
			this.xPos = xPos;
			this.yPos = yPos;
			this.wParam = wParam;
		}
	}


	/// <summary>
	/// Same three fields again, filled from the MouseMove callback.
	/// </summary>
	public class _ISmartGraphEvents_MouseMoveEvent
	{
		public int xPos;
		public int yPos;
		public long wParam;

		public _ISmartGraphEvents_MouseMoveEvent(int xPos, int yPos, long wParam) {
			this.xPos = xPos;
			this.yPos = yPos;
			this.wParam = wParam;
		}
	}


	/// <summary>
	/// ClassInterfaceType.None stops .NET from generating a class interface for COM, so the control
	/// sees this object only through _ISmartGraphEvents.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxSmartGraphEventMulticaster : Graph._ISmartGraphEvents
	{
		/// <summary>
		/// Back-reference used to reach the internal Raise methods; set once by the constructor.
		/// </summary>
		private AxSmartGraph parent;


		/// <summary>
		/// Created by CreateSink with the hosting AxSmartGraph, which then owns this instance
		/// through its eventMulticaster field.
		/// </summary>
		public AxSmartGraphEventMulticaster(AxSmartGraph parent) {
			this.parent = parent;
		}


		// Triggered Event
		public virtual void LButtonDown(int xPos, int yPos, long wParam) {
	        // Wraps the callback values and passes the parent as sender, so handlers receive the
	        // control rather than this sink object.
	        _ISmartGraphEvents_LButtonDownEvent e = new _ISmartGraphEvents_LButtonDownEvent(xPos, yPos, wParam);
	        this.parent.RaiseOnLButtonDown(this.parent, e);
		}


		// Triggered Event
		public virtual void LButtonUp(int xPos, int yPos, long wParam) {
	        // Same forwarding for button release: the arguments are copied into a new object and
	        // raised on the parent.
	        _ISmartGraphEvents_LButtonUpEvent e = new _ISmartGraphEvents_LButtonUpEvent(xPos, yPos, wParam);
	        this.parent.RaiseOnLButtonUp(this.parent, e);
		}


		// Triggered Event
		public virtual void MouseMove(int xPos, int yPos, long wParam) {
	        // Forwards mouse movement to the parent's RaiseOnMouseMoveEvent, which invokes
	        // handlers of the MouseMoveEvent event.
	        _ISmartGraphEvents_MouseMoveEvent e = new _ISmartGraphEvents_MouseMoveEvent(xPos, yPos, wParam);
	        this.parent.RaiseOnMouseMoveEvent(this.parent, e);
		}
	}
	#endregion propietary events
}
