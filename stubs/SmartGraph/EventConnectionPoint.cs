// Stand-in for the connection point of the SmartGraph ActiveX chart control: it keeps the
// _ISmartGraphEvents sinks advised on it, each under its own cookie.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;

namespace SmartGraphStandIn
{
    public class EventConnectionPoint : IConnectionPoint
    {
        public const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        public const int CONNECT_E_CANNOTCONNECT = unchecked((int)0x80040202);

        private readonly IConnectionPointContainer container;
        private readonly SortedDictionary<int, Graph._ISmartGraphEvents> sinks = new SortedDictionary<int, Graph._ISmartGraphEvents>();
        private int nextCookie = 1;

        public EventConnectionPoint(IConnectionPointContainer container)
        {
            this.container = container;
        }

        // A copy, so that a sink may unadvise while an event is being raised.
        public List<Graph._ISmartGraphEvents> Sinks()
        {
            return new List<Graph._ISmartGraphEvents>(sinks.Values);
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(Graph._ISmartGraphEvents).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = container;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            Graph._ISmartGraphEvents sink = pUnkSink as Graph._ISmartGraphEvents;
            if (sink == null)
                throw new System.Runtime.InteropServices.COMException("The sink does not implement _ISmartGraphEvents", CONNECT_E_CANNOTCONNECT);
            pdwCookie = nextCookie++;
            sinks.Add(pdwCookie, sink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!sinks.Remove(dwCookie))
                throw new System.Runtime.InteropServices.COMException("Unknown cookie " + dwCookie, CONNECT_E_NOCONNECTION);
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }
    }
}
