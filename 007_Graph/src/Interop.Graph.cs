/*
 * Lets managed code drive a graph-drawing COM control and receive its mouse events. ISmartGraph
 * declares the control's calls, properties and dispatch ids, SmartGraphClass forwards them to the
 * COM object, and the SmartGraph interface lets C# code create that class directly. Events flow
 * the other way. An add_ call makes _ISmartGraphEvents_EventProvider find the container's
 * connection point, advise a new _ISmartGraphEvents_SinkHelper holding the handler, and keep that
 * sink with its cookie in a list. The control then calls LButtonDown, LButtonUp or MouseMove on
 * each sink, which passes the arguments to its delegate; remove_ calls unadvise a sink, and
 * removing the last sink releases the connection point.
 */
namespace Graph
{
    /// <summary>
    /// Hidden from type-library browsers and given no automatic class interface, so COM reaches
    /// this object only through _ISmartGraphEvents. Each instance stands for one subscription: it
    /// holds one handler and the cookie returned when it was advised.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ISmartGraphEvents_SinkHelper : _ISmartGraphEvents
    {
        
        /// <summary>
        /// Set only on a sink created by add_LButtonDown and null on any other sink, so other sinks
        /// ignore LButtonDown calls. remove_LButtonDown finds the sink to drop by comparing this
        /// delegate with Equals.
        /// </summary>
        public _ISmartGraphEvents_LButtonDownEventHandler m_LButtonDownDelegate;
        
        /// <summary>
        /// Set only on a sink created by add_LButtonUp and null on any other sink; remove_LButtonUp
        /// matches on it.
        /// </summary>
        public _ISmartGraphEvents_LButtonUpEventHandler m_LButtonUpDelegate;
        
        /// <summary>
        /// Set only on a sink created by add_MouseMove and null on any other sink; remove_MouseMove
        /// matches on it.
        /// </summary>
        public _ISmartGraphEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        
        /// <summary>
        /// The cookie the connection point returned from Advise. The remove_ methods pass it to
        /// Unadvise to cut exactly this sink's connection. It stays zero until Advise has returned.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The COM object calls this through the event interface; it passes xPos, yPos and wParam
        /// unchanged to the handler.
        /// </summary>
        public void LButtonDown(int xPos, int yPos, long wParam)
        {
            // The add_ methods advise a sink before they set its delegate. An event that arrives
            // in that gap, or an event kind this sink was not built for, finds null here and is
            // dropped instead of throwing a NullReferenceException.
            if (m_LButtonDownDelegate != null)
            {
                m_LButtonDownDelegate(xPos, yPos, wParam);
                return;
            }
        }
        
        /// <summary>
        /// Does the same forwarding as LButtonDown for the LButtonUp event. A sink advised for
        /// another event has this delegate null and ignores the call.
        /// </summary>
        public void LButtonUp(int xPos, int yPos, long wParam)
        {
            if (m_LButtonUpDelegate != null)
            {
                m_LButtonUpDelegate(xPos, yPos, wParam);
                return;
            }
        }
        
        /// <summary>
        /// Does the same forwarding for MouseMove, with the same coordinate and wParam arguments.
        /// </summary>
        public void MouseMove(int xPos, int yPos, long wParam)
        {
            if (m_MouseMoveDelegate != null)
            {
                m_MouseMoveDelegate(xPos, yPos, wParam);
                return;
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly, such as the provider, can create sinks. A new
        /// sink has cookie zero and all three delegates null; the provider fills in one delegate
        /// after Advise.
        /// </summary>
        internal _ISmartGraphEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_LButtonDownDelegate = null;
            m_LButtonUpDelegate = null;
            m_MouseMoveDelegate = null;
        }
    }
    
    /// <summary>
    /// Implements the add_/remove_ pairs of _ISmartGraphEvents_Event on top of the COM
    /// connection-point protocol. Each subscription gets its own sink and its own cookie. The add_
    /// and remove_ methods change the sink list and the connection point only while they hold the
    /// lock on this instance.
    /// </summary>
    internal sealed class _ISmartGraphEvents_EventProvider : _ISmartGraphEvents_Event, global::System.IDisposable
    {
        /// <summary>
        /// The COM object the events come from. The constructor casts and stores it, and only Init
        /// uses it, to look up the connection point.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds every sink currently advised, in subscription order. It is null before the first
        /// add and again after the last remove, and the remove_ methods test that null to see that
        /// nothing is subscribed.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null until the first add and again after the last remove; the add_ methods test it to
        /// decide whether Init must run.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the event interface and starts an empty sink list. It
        /// runs only from an add_ method, under the lock, when m_ConnectionPoint is null. If the
        /// lookup throws, m_ConnectionPoint stays null, so the next add tries again.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint cp = null;
            // The id of the interface whose connection point is requested from the container,
            // given as a 16-byte array.
            global::System.Guid g = new global::System.Guid(new byte[] {0x8d, 0x7, 0x12, 0x1f, 0xb2, 0x3, 0x25, 0x4c, 0x84, 0xca, 0x31, 0x91, 0xe7, 0xdf, 0x3f, 0xfb});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out cp);
            m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(cp));
            // A new list is made on every Init, so a subscription made after the last remove
            // starts from an empty list.
            m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes handler to LButtonDown. On the first call for a new provider,
        /// m_ConnectionPoint is null, so Init runs and the list ends with 1 sink. A second call
        /// skips Init and the list holds 2 sinks, each with its own cookie. Adding the same handler
        /// twice makes two sinks, so it runs twice per event.
        /// </summary>
        public void add_LButtonDown(_ISmartGraphEvents_LButtonDownEventHandler handler)
        {
            // Locks on the provider itself, so add and remove calls from different threads cannot
            // interleave their changes to the list and the connection point.
            global::System.Threading.Monitor.Enter(this);
            try
            {
                // Null on the first subscription, and again after the last remove has released the
                // connection point.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                // Each subscription gets a new sink, even when the same handler is already
                // subscribed.
                _ISmartGraphEvents_SinkHelper sh = new _ISmartGraphEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the sink to the COM object, which may call it at once, while its
                // delegate is still null. If Advise throws, the sink never enters the list and the
                // finally block still releases the lock.
                m_ConnectionPoint.Advise(sh, out cookie);
                // The cookie is stored on the sink so that a later remove can Unadvise this exact
                // connection.
                sh.m_dwCookie = cookie;
                sh.m_LButtonDownDelegate = handler;
                // Listing the sink is what lets a later remove find it and its cookie.
                m_aEventSinkHelpers.Add(sh);
            }
            finally
            {
                // Runs even when Init or Advise throws, so the lock is never left held.
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes the first sink whose LButtonDown delegate equals handler. A handler that
        /// was never added, or a call when nothing is subscribed, changes nothing. With two
        /// LButtonDown sinks, removing one sees count 2, unadvises it and keeps the connection
        /// point; removing the other sees count 1 and releases it.
        /// </summary>
        public void remove_LButtonDown(_ISmartGraphEvents_LButtonDownEventHandler handler)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                // Null means nothing is subscribed, either because nothing was ever added or
                // because the last sink was removed.
                if ((m_aEventSinkHelpers != null))
                {
                    // The count is read once before the loop. The loop breaks right after
                    // RemoveAt, so it never indexes the shorter list.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1))
                    {
                        _ISmartGraphEvents_SinkHelper sh = ((_ISmartGraphEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Sinks made for the other two events have a null LButtonDown delegate and
                        // are skipped. Delegate equality compares target and method, so a delegate
                        // created separately for the same method and target also matches.
                        if (((sh.m_LButtonDownDelegate != null) 
                                    && (sh.m_LButtonDownDelegate.Equals(handler) == true)))
                        {
                            // The sink leaves the list before Unadvise is called.
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Cuts this sink's connection with the cookie saved when it was added.
                            m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            // count is the size before removal, so 1 means the list is now empty.
                            // This counts sinks of all three event kinds, not just LButtonDown.
                            if ((count == 1))
                            {
                                // Releases the runtime's reference to the connection point and
                                // clears both fields, so the next add runs Init again.
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stops at the first match, so each call removes one subscription.
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Releases the lock even when Unadvise throws.
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Follows the same steps as add_LButtonDown, but puts the handler in the new sink's
        /// LButtonUp slot.
        /// </summary>
        public void add_LButtonUp(_ISmartGraphEvents_LButtonUpEventHandler handler)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _ISmartGraphEvents_SinkHelper sh = new _ISmartGraphEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sh, out cookie);
                sh.m_dwCookie = cookie;
                sh.m_LButtonUpDelegate = handler;
                m_aEventSinkHelpers.Add(sh);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Uses the same search and teardown as remove_LButtonDown, matching on the LButtonUp
        /// delegate. The count of 1 that triggers the release still counts sinks of every event
        /// kind.
        /// </summary>
        public void remove_LButtonUp(_ISmartGraphEvents_LButtonUpEventHandler handler)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1))
                    {
                        _ISmartGraphEvents_SinkHelper sh = ((_ISmartGraphEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sh.m_LButtonUpDelegate != null) 
                                    && (sh.m_LButtonUpDelegate.Equals(handler) == true)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            if ((count == 1))
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Follows the same steps as add_LButtonDown, but puts the handler in the new sink's
        /// MouseMove slot.
        /// </summary>
        public void add_MouseMove(_ISmartGraphEvents_MouseMoveEventHandler handler)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _ISmartGraphEvents_SinkHelper sh = new _ISmartGraphEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sh, out cookie);
                sh.m_dwCookie = cookie;
                sh.m_MouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(sh);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Uses the same search and teardown as remove_LButtonDown, matching on the MouseMove
        /// delegate. Removing the last sink of any kind releases the shared connection point.
        /// </summary>
        public void remove_MouseMove(_ISmartGraphEvents_MouseMoveEventHandler handler)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1))
                    {
                        _ISmartGraphEvents_SinkHelper sh = ((_ISmartGraphEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sh.m_MouseMoveDelegate != null) 
                                    && (sh.m_MouseMoveDelegate.Equals(handler) == true)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            if ((count == 1))
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Only casts and stores the container; the connection point is looked up later, on the
        /// first add. An object that does not implement IConnectionPointContainer makes the cast
        /// throw InvalidCastException here.
        /// </summary>
        public _ISmartGraphEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Runs Finalize through reflection, using the object type's method, and then tells the GC
        /// not to finalize this instance. It does not unadvise the sinks in the list or touch the
        /// connection point.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).Invoke(this, null);
            global::System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Each DispId is the number the COM object uses for that member. SmartGraphClass repeats the
    /// same ids member by member.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("1EECA078-14D3-427D-AEA5-F9342ABBFC7C")]
    [global::System.Runtime.InteropServices.TypeLibType(4160)]
    public interface ISmartGraph
    {
        
        /// <summary>
        /// xData and yData are each a single double passed by reference. NumOfPoints and bResample
        /// are passed by value alongside them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetData([global::System.Runtime.InteropServices.In()] ref double xData, [global::System.Runtime.InteropServices.In()] ref double yData, [global::System.Runtime.InteropServices.In()] int NumOfPoints, [global::System.Runtime.InteropServices.In()] bool bResample);
        
        /// <summary>
        /// Takes the same arguments as SetData, plus explicit x and y bounds given as four doubles
        /// in the order xMin, xMax, yMin, yMax.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetData2([global::System.Runtime.InteropServices.In()] ref double xData, [global::System.Runtime.InteropServices.In()] ref double yData, [global::System.Runtime.InteropServices.In()] int NumOfPoints, [global::System.Runtime.InteropServices.In()] double xMin, [global::System.Runtime.InteropServices.In()] double xMax, [global::System.Runtime.InteropServices.In()] double yMin, [global::System.Runtime.InteropServices.In()] double yMax, [global::System.Runtime.InteropServices.In()] bool bResample);
        
        [global::System.Runtime.InteropServices.DispId(12)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowGrid([global::System.Runtime.InteropServices.In()] bool bShow);
        
        [global::System.Runtime.InteropServices.DispId(13)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateGraph();
        
        [global::System.Runtime.InteropServices.DispId(14)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPlotType([global::System.Runtime.InteropServices.In()] int nType);
        
        /// <summary>
        /// Returns four ints in the order left, top, right, bottom, the same order GetClientRect
        /// uses.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetPlotRect(
                        [global::System.Runtime.InteropServices.Out()] out int left, 
                        [global::System.Runtime.InteropServices.Out()] out int top, 
                        [global::System.Runtime.InteropServices.Out()] out int right, 
                        [global::System.Runtime.InteropServices.Out()] out int bottom);
        
        [global::System.Runtime.InteropServices.DispId(16)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetClientRect(
                        [global::System.Runtime.InteropServices.Out()] out int left, 
                        [global::System.Runtime.InteropServices.Out()] out int top, 
                        [global::System.Runtime.InteropServices.Out()] out int right, 
                        [global::System.Runtime.InteropServices.Out()] out int bottom);
        
        /// <summary>
        /// FromSample and ToSample are ints, while GetDisplayedRange reports the range as longs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(17)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ZoomIn([global::System.Runtime.InteropServices.In()] int FromSample, [global::System.Runtime.InteropServices.In()] int ToSample);
        
        [global::System.Runtime.InteropServices.DispId(18)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ZoomInByPercent([global::System.Runtime.InteropServices.In()] double FromPercent, [global::System.Runtime.InteropServices.In()] double ToPercent);
        
        [global::System.Runtime.InteropServices.DispId(19)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ZoomOut();
        
        [global::System.Runtime.InteropServices.DispId(20)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Both values come back as 64-bit C# long.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetDisplayedRange(
                        [global::System.Runtime.InteropServices.Out()] out long nStartSample, 
                        [global::System.Runtime.InteropServices.Out()] out long nEndSample);
        
        /// <summary>
        /// The rectangle order here is top, left, bottom, right, unlike the left, top, right,
        /// bottom order of GetPlotRect and GetClientRect. Arguments are matched by position, so
        /// callers must follow this order. The text is marshalled as a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetLegendText([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strText, [global::System.Runtime.InteropServices.In()] int top, [global::System.Runtime.InteropServices.In()] int left, [global::System.Runtime.InteropServices.In()] int bottom, [global::System.Runtime.InteropServices.In()] int right);
        
        /// <summary>
        /// The window handle is passed as a 32-bit int, with the OLE_HANDLE alias from the type
        /// library.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetParentWnd([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")] int hWnd);
        
        /// <summary>
        /// PlotType is passed by reference and marked In.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(24)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetPlotType([global::System.Runtime.InteropServices.In()] ref int PlotType);
        
        /// <summary>
        /// The ids -501, -503 and -513 are the stock dispatch ids OLE Automation reserves for back,
        /// border and fore color. The colors are carried as uint values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(-501)]
        uint BackColor { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(-503)]
        uint BorderColor { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(-513)]
        uint ForeColor { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Title and the two axis label properties are strings; their names appear as in the type
        /// library.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        string Title { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(2)]
        string xLable { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(3)]
        string yLable { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(4)]
        int Columns { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(5)]
        int Rows { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// The four margin properties are int values with ids 6 to 9, and each get and set is a
        /// call to the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        int MarginBottom { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(7)]
        int MarginTop { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(8)]
        int MarginRight { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(9)]
        int MarginLeft { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
    
    /// <summary>
    /// The coclass interface: ISmartGraph with the events, created as SmartGraphClass.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("1EECA078-14D3-427D-AEA5-F9342ABBFC7C")]
    [global::System.Runtime.InteropServices.CoClass(typeof(SmartGraphClass))]
    public interface SmartGraph : ISmartGraph, _ISmartGraphEvents_Event
    {
    }
    
    /// <summary>
    /// The events of _ISmartGraphEvents as add and remove methods, served by the event provider.
    /// </summary>
    [global::System.Runtime.InteropServices.ComEventInterface(typeof(_ISmartGraphEvents), typeof(_ISmartGraphEvents_EventProvider))]
    [global::System.Runtime.InteropServices.TypeLibType(16)]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public interface _ISmartGraphEvents_Event
    {
        /// <summary>
        /// Each add_ installs a handler and each remove_ drops one added earlier. For a
        /// SmartGraphClass object, the runtime serves these calls through
        /// _ISmartGraphEvents_EventProvider.
        /// </summary>
        void add_LButtonDown(_ISmartGraphEvents_LButtonDownEventHandler handler);
        
        void remove_LButtonDown(_ISmartGraphEvents_LButtonDownEventHandler handler);
        
        void add_LButtonUp(_ISmartGraphEvents_LButtonUpEventHandler handler);
        
        void remove_LButtonUp(_ISmartGraphEvents_LButtonUpEventHandler handler);
        
        void add_MouseMove(_ISmartGraphEvents_MouseMoveEventHandler handler);
        
        void remove_MouseMove(_ISmartGraphEvents_MouseMoveEventHandler handler);
    }
    /// <summary>
    /// The Guid is the class id the runtime uses to create the COM object when SmartGraphClass, or
    /// SmartGraph through its CoClass attribute, is instantiated. ComSourceInterfaces names
    /// _ISmartGraphEvents as the interface whose events this object raises.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("A2919A75-B379-4BBD-8D95-15BEB3BAA140")]
    [global::System.Runtime.InteropServices.ComSourceInterfaces(typeof(_ISmartGraphEvents))]
    [global::System.Runtime.InteropServices.TypeLibType(2)]
    public class SmartGraphClass : ISmartGraph, SmartGraph, _ISmartGraphEvents_Event
    {
        
        /// <summary>
        /// These members are extern with InternalCall and have no managed body; the runtime
        /// forwards each call to the underlying COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetData([global::System.Runtime.InteropServices.In()] ref double xData, [global::System.Runtime.InteropServices.In()] ref double yData, [global::System.Runtime.InteropServices.In()] int NumOfPoints, [global::System.Runtime.InteropServices.In()] bool bResample);
        
        [global::System.Runtime.InteropServices.DispId(11)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetData2([global::System.Runtime.InteropServices.In()] ref double xData, [global::System.Runtime.InteropServices.In()] ref double yData, [global::System.Runtime.InteropServices.In()] int NumOfPoints, [global::System.Runtime.InteropServices.In()] double xMin, [global::System.Runtime.InteropServices.In()] double xMax, [global::System.Runtime.InteropServices.In()] double yMin, [global::System.Runtime.InteropServices.In()] double yMax, [global::System.Runtime.InteropServices.In()] bool bResample);
        
        [global::System.Runtime.InteropServices.DispId(12)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowGrid([global::System.Runtime.InteropServices.In()] bool bShow);
        
        [global::System.Runtime.InteropServices.DispId(13)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UpdateGraph();
        
        [global::System.Runtime.InteropServices.DispId(14)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetPlotType([global::System.Runtime.InteropServices.In()] int nType);
        
        [global::System.Runtime.InteropServices.DispId(15)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetPlotRect(
                        [global::System.Runtime.InteropServices.Out()] out int left, 
                        [global::System.Runtime.InteropServices.Out()] out int top, 
                        [global::System.Runtime.InteropServices.Out()] out int right, 
                        [global::System.Runtime.InteropServices.Out()] out int bottom);
        
        [global::System.Runtime.InteropServices.DispId(16)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClientRect(
                        [global::System.Runtime.InteropServices.Out()] out int left, 
                        [global::System.Runtime.InteropServices.Out()] out int top, 
                        [global::System.Runtime.InteropServices.Out()] out int right, 
                        [global::System.Runtime.InteropServices.Out()] out int bottom);
        
        [global::System.Runtime.InteropServices.DispId(17)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ZoomIn([global::System.Runtime.InteropServices.In()] int FromSample, [global::System.Runtime.InteropServices.In()] int ToSample);
        
        [global::System.Runtime.InteropServices.DispId(18)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ZoomInByPercent([global::System.Runtime.InteropServices.In()] double FromPercent, [global::System.Runtime.InteropServices.In()] double ToPercent);
        
        [global::System.Runtime.InteropServices.DispId(19)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ZoomOut();
        
        [global::System.Runtime.InteropServices.DispId(20)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        
        [global::System.Runtime.InteropServices.DispId(21)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetDisplayedRange(
                        [global::System.Runtime.InteropServices.Out()] out long nStartSample, 
                        [global::System.Runtime.InteropServices.Out()] out long nEndSample);
        
        [global::System.Runtime.InteropServices.DispId(22)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLegendText([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strText, [global::System.Runtime.InteropServices.In()] int top, [global::System.Runtime.InteropServices.In()] int left, [global::System.Runtime.InteropServices.In()] int bottom, [global::System.Runtime.InteropServices.In()] int right);
        
        [global::System.Runtime.InteropServices.DispId(23)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetParentWnd([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")] int hWnd);
        
        [global::System.Runtime.InteropServices.DispId(24)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetPlotType([global::System.Runtime.InteropServices.In()] ref int PlotType);
        
        [global::System.Runtime.InteropServices.DispId(-501)]
        public virtual extern uint BackColor { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(-503)]
        public virtual extern uint BorderColor { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(-513)]
        public virtual extern uint ForeColor { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Title { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern string xLable { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern string yLable { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern int Columns { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern int Rows { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern int MarginBottom { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern int MarginTop { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(8)]
        public virtual extern int MarginRight { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        [global::System.Runtime.InteropServices.DispId(9)]
        public virtual extern int MarginLeft { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// The add_/remove_ methods also have no managed body. The runtime routes them to the event
        /// provider named on _ISmartGraphEvents_Event, and that provider works through the
        /// connection point.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_LButtonDown(_ISmartGraphEvents_LButtonDownEventHandler handler);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_LButtonDown(_ISmartGraphEvents_LButtonDownEventHandler handler);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_LButtonUp(_ISmartGraphEvents_LButtonUpEventHandler handler);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_LButtonUp(_ISmartGraphEvents_LButtonUpEventHandler handler);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_MouseMove(_ISmartGraphEvents_MouseMoveEventHandler handler);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_MouseMove(_ISmartGraphEvents_MouseMoveEventHandler handler);
    }
    
    /// <summary>
    /// The interface the COM object calls on each advised sink; _ISmartGraphEvents_SinkHelper
    /// implements it.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.TypeLibType(4096)]
    [global::System.Runtime.InteropServices.Guid("1F12078D-03B2-4C25-84CA-3191E7DF3FFB")]
    [global::System.Runtime.InteropServices.InterfaceType(2)]
    public interface _ISmartGraphEvents
    {
        
        /// <summary>
        /// The ids 1, 2 and 3 are how the control picks LButtonDown, LButtonUp or MouseMove on a
        /// sink.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LButtonDown([global::System.Runtime.InteropServices.In()] int xPos, [global::System.Runtime.InteropServices.In()] int yPos, [global::System.Runtime.InteropServices.In()] long wParam);
        
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LButtonUp([global::System.Runtime.InteropServices.In()] int xPos, [global::System.Runtime.InteropServices.In()] int yPos, [global::System.Runtime.InteropServices.In()] long wParam);
        
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MouseMove([global::System.Runtime.InteropServices.In()] int xPos, [global::System.Runtime.InteropServices.In()] int yPos, [global::System.Runtime.InteropServices.In()] long wParam);
    }
    
    /// <summary>
    /// Each handler type has the same parameters as its event method, because the sink passes xPos,
    /// yPos and wParam straight through.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ISmartGraphEvents_LButtonDownEventHandler([global::System.Runtime.InteropServices.In()] int xPos, [global::System.Runtime.InteropServices.In()] int yPos, [global::System.Runtime.InteropServices.In()] long wParam);
    
    /// <summary>
    /// Stored in the sink's m_LButtonUpDelegate and compared with Equals on removal.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ISmartGraphEvents_LButtonUpEventHandler([global::System.Runtime.InteropServices.In()] int xPos, [global::System.Runtime.InteropServices.In()] int yPos, [global::System.Runtime.InteropServices.In()] long wParam);
    
    /// <summary>
    /// Stored in the sink's m_MouseMoveDelegate and compared with Equals on removal.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ISmartGraphEvents_MouseMoveEventHandler([global::System.Runtime.InteropServices.In()] int xPos, [global::System.Runtime.InteropServices.In()] int yPos, [global::System.Runtime.InteropServices.In()] long wParam);
}
