// Stand-in for the DWSpell spelling-checker ActiveX control, a Windows COM server that can't be
// had here. It holds one connection point for _DWSpellEvents, hands out the event provider as the
// CLR does for a COM object, and raises an event on every advised sink. Not the real control.
namespace WSPELLLib
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    public class DWSpell : IConnectionPointContainer
    {
        private readonly DWSpellConnectionPoint m_Point = new DWSpellConnectionPoint();
        private _DWSpellEvents_Event m_Events;
        private int m_nLookups;

        /// <summary>
        /// The provider, created once from the ComEventInterfaceAttribute of _DWSpellEvents_Event.
        /// </summary>
        public _DWSpellEvents_Event Events
        {
            get
            {
                if (null == m_Events)
                {
                    ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
                        typeof(_DWSpellEvents_Event), typeof(ComEventInterfaceAttribute));
                    m_Events = (_DWSpellEvents_Event)Activator.CreateInstance(attribute.EventProvider, this);
                }
                return m_Events;
            }
        }

        /// <summary>
        /// How many sinks are advised now.
        /// </summary>
        public int Connections
        {
            get { return m_Point.m_Sinks.Count; }
        }

        /// <summary>
        /// How often the connection point was looked up.
        /// </summary>
        public int Lookups
        {
            get { return m_nLookups; }
        }

        /// <summary>
        /// Raises an event as the control does while it checks text: calls it on every sink.
        /// </summary>
        public void Raise(Action<_DWSpellEvents> call)
        {
            foreach (object sink in m_Point.m_Sinks.Values)
            {
                call((_DWSpellEvents)sink);
            }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_DWSpellEvents).GUID)
            {
                throw new COMException("No connection point for this interface.", unchecked((int)0x80040200));
            }
            m_nLookups++;
            // The point is handed out as a COM object, as the control's is, so that the provider
            // can release it with Marshal.ReleaseComObject.
            IntPtr unknown = Marshal.GetIUnknownForObject(m_Point);
            ppCP = (IConnectionPoint)Marshal.GetTypedObjectForIUnknown(unknown, typeof(DWSpellConnectionPointObject));
            Marshal.Release(unknown);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }
    }// class DWSpell

    /// <summary>
    /// The one connection point of the stand-in. It keeps the advised sinks by cookie.
    /// </summary>
    public class DWSpellConnectionPoint : IConnectionPoint
    {
        internal readonly Dictionary<int, object> m_Sinks = new Dictionary<int, object>();
        private int m_nLastCookie;

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++m_nLastCookie;
            m_Sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            m_Sinks.Remove(dwCookie);
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            throw new NotImplementedException();
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }
    }// class DWSpellConnectionPoint

    /// <summary>
    /// The COM class through which the connection point is handed out. Its GUID is IConnectionPoint's.
    /// </summary>
    [ComImport, Guid("B196B286-BAB4-101A-B69C-00AA00341D07")]
    internal class DWSpellConnectionPointObject
    {
    }// class DWSpellConnectionPointObject
}// namespace WSPELLLib
