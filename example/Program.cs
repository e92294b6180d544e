namespace WSPELLLib.Example
{
    using System;

    /// <summary>
    /// Subscribes handlers to the stand-in control's events, raises some, removes and disposes.
    /// </summary>
    internal static class Program
    {
        static void Main()
        {
            DWSpell spell = new DWSpell();
            _DWSpellEvents_Event events = spell.Events;
            _DWSpellEvents_MisspelledWordEventHandler first = () => Console.WriteLine("  first MisspelledWord handler ran");
            _DWSpellEvents_MisspelledWordEventHandler second = () => Console.WriteLine("  second MisspelledWord handler ran");
            _DWSpellEvents_EndOfTextEventHandler end = () => Console.WriteLine("  EndOfText handler ran");

            events.add_MisspelledWord(first);
            // A second add for the same event advises a second sink, so after these three adds
            // Connections reads 3.
            events.add_MisspelledWord(second);
            events.add_EndOfText(end);
            Report(spell, "subscribed two MisspelledWord handlers and one EndOfText handler");

            Console.WriteLine("raising MisspelledWord, DoubledWord and EndOfText:");
            spell.Raise(s => s.MisspelledWord());
            // DoubledWord has no handler here, so no sink answers it and this raise prints
            // nothing.
            spell.Raise(s => s.DoubledWord());
            spell.Raise(s => s.EndOfText());

            events.remove_MisspelledWord(first);
            Report(spell, "removed the first MisspelledWord handler");
            Console.WriteLine("raising MisspelledWord:");
            spell.Raise(s => s.MisspelledWord());

            // A new lambda is a different delegate from any added one, so this remove disconnects
            // nothing and Connections stays at 2.
            events.remove_MisspelledWord(() => Console.WriteLine("  never added"));
            Report(spell, "removed a handler that was never added");

            ((IDisposable)events).Dispose();
            Report(spell, "disposed the provider");
        }

        static void Report(DWSpell spell, string step)
        {
            Console.WriteLine("{0}: {1} connection(s), {2} lookup(s)", step, spell.Connections, spell.Lookups);
        }
    }// class Program
}// namespace WSPELLLib.Example
