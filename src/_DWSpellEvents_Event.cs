/*
 * Lets .NET code subscribe to and unsubscribe from each of the ten events of _DWSpellEvents
 * through an add and remove method pair that takes the matching handler delegate. DWSpell.Events
 * reads the ComEventInterfaceAttribute on this interface and creates the named provider type with
 * the control as its one constructor argument, so that provider is what implements these methods.
 * Passing an object that is not an IConnectionPointContainer makes construction fail with an
 * InvalidCastException.
 */
namespace WSPELLLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The events of the control as a .NET program subscribes to them. The attribute names the
    /// provider that a host creates for it.
    /// </summary>
    [ComEventInterface(typeof(_DWSpellEvents), typeof(_DWSpellEvents_EventProvider))]
    public interface _DWSpellEvents_Event
    {
        /// <summary>
        /// Every add advises its own sink, even for a handler already added: adding one handler
        /// twice gives two connections, and raising the event runs it twice.
        /// </summary>
        void add_MisspelledWord(_DWSpellEvents_MisspelledWordEventHandler h);
        /// <summary>
        /// Removing a handler that was not added changes nothing; removing the last one leaves no
        /// sink, and the next add looks the connection point up again.
        /// </summary>
        void remove_MisspelledWord(_DWSpellEvents_MisspelledWordEventHandler h);
        void add_WordWithDigits(_DWSpellEvents_WordWithDigitsEventHandler h);
        void remove_WordWithDigits(_DWSpellEvents_WordWithDigitsEventHandler h);
        void add_MixedCaseWord(_DWSpellEvents_MixedCaseWordEventHandler h);
        void remove_MixedCaseWord(_DWSpellEvents_MixedCaseWordEventHandler h);
        void add_DoubledWord(_DWSpellEvents_DoubledWordEventHandler h);
        void remove_DoubledWord(_DWSpellEvents_DoubledWordEventHandler h);
        void add_Capitalization(_DWSpellEvents_CapitalizationEventHandler h);
        void remove_Capitalization(_DWSpellEvents_CapitalizationEventHandler h);
        void add_ConditionallyChangeWord(_DWSpellEvents_ConditionallyChangeWordEventHandler h);
        void remove_ConditionallyChangeWord(_DWSpellEvents_ConditionallyChangeWordEventHandler h);
        void add_EndOfText(_DWSpellEvents_EndOfTextEventHandler h);
        void remove_EndOfText(_DWSpellEvents_EndOfTextEventHandler h);
        void add_UndoChange(_DWSpellEvents_UndoChangeEventHandler h);
        void remove_UndoChange(_DWSpellEvents_UndoChangeEventHandler h);
        void add_ReplaceWord(_DWSpellEvents_ReplaceWordEventHandler h);
        void remove_ReplaceWord(_DWSpellEvents_ReplaceWordEventHandler h);
        void add_DeleteWord(_DWSpellEvents_DeleteWordEventHandler h);
        void remove_DeleteWord(_DWSpellEvents_DeleteWordEventHandler h);
    }// interface _DWSpellEvents_Event
}// namespace WSPELLLib
