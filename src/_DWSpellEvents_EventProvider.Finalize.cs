namespace WSPELLLib
{
    using System.Runtime.InteropServices;

    internal sealed partial class _DWSpellEvents_EventProvider
    {
        /// <summary>
        /// Called by Dispose. Unadvises every helper still connected, releases the connection
        /// point and clears both fields as the last remove does, so the next add runs Init.
        /// </summary>
        void Finalize()
        {
            lock (this)
            {
                if (null == m_ConnectionPoint) return;

                foreach (_DWSpellEvents_SinkHelper helper in m_aEventSinkHelpers)
                {
                    m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }// lock(this)
        }
    }// class _DWSpellEvents_EventProvider
}// namespace WSPELLLib
