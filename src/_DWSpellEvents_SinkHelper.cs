/*
 * Receives the control's event calls on one advised connection and forwards each call to the
 * handler delegate stored for that event, if there is one. The provider fills in one delegate per
 * helper and advises it. The cookie from Advise is kept here so that Unadvise can later drop
 * exactly this connection. Because every sink receives every event, the null checks are what keep
 * a handler from running for another event.
 */
namespace WSPELLLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The sink that the provider advises on the connection point, one per handler. Only the
    /// delegate of the handler's event is set; the other events do nothing.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DWSpellEvents_SinkHelper : _DWSpellEvents
    {
        public int m_dwCookie;
        /// <summary>
        /// One field per event; a helper whose field for an event is null ignores that event.
        /// </summary>
        public _DWSpellEvents_MisspelledWordEventHandler m_MisspelledWordDelegate;
        public _DWSpellEvents_WordWithDigitsEventHandler m_WordWithDigitsDelegate;
        public _DWSpellEvents_MixedCaseWordEventHandler m_MixedCaseWordDelegate;
        public _DWSpellEvents_DoubledWordEventHandler m_DoubledWordDelegate;
        public _DWSpellEvents_CapitalizationEventHandler m_CapitalizationDelegate;
        public _DWSpellEvents_ConditionallyChangeWordEventHandler m_ConditionallyChangeWordDelegate;
        public _DWSpellEvents_EndOfTextEventHandler m_EndOfTextDelegate;
        public _DWSpellEvents_UndoChangeEventHandler m_UndoChangeDelegate;
        public _DWSpellEvents_ReplaceWordEventHandler m_ReplaceWordDelegate;
        public _DWSpellEvents_DeleteWordEventHandler m_DeleteWordDelegate;

        public void MisspelledWord()
        {
            // The delegate runs on the thread that raised the event; an exception from it leaves
            // this method, and DWSpell.Raise then stops before the remaining sinks.
            if (null != m_MisspelledWordDelegate) m_MisspelledWordDelegate();
        }

        public void WordWithDigits()
        {
            if (null != m_WordWithDigitsDelegate) m_WordWithDigitsDelegate();
        }

        public void MixedCaseWord()
        {
            if (null != m_MixedCaseWordDelegate) m_MixedCaseWordDelegate();
        }

        public void DoubledWord()
        {
            if (null != m_DoubledWordDelegate) m_DoubledWordDelegate();
        }

        public void Capitalization()
        {
            if (null != m_CapitalizationDelegate) m_CapitalizationDelegate();
        }

        public void ConditionallyChangeWord()
        {
            if (null != m_ConditionallyChangeWordDelegate) m_ConditionallyChangeWordDelegate();
        }

        public void EndOfText()
        {
            if (null != m_EndOfTextDelegate) m_EndOfTextDelegate();
        }

        public void UndoChange()
        {
            if (null != m_UndoChangeDelegate) m_UndoChangeDelegate();
        }

        public void ReplaceWord()
        {
            if (null != m_ReplaceWordDelegate) m_ReplaceWordDelegate();
        }

        public void DeleteWord()
        {
            if (null != m_DeleteWordDelegate) m_DeleteWordDelegate();
        }
    }// class _DWSpellEvents_SinkHelper
}// namespace WSPELLLib
