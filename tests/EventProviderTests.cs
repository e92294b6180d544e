namespace WSPELLLib.Tests
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Xunit;

    public class EventProviderTests
    {
        [Fact]
        public void EachEventRunsOnlyItsOwnHandlersAndEachRemoveDisconnectsIt()
        {
            DWSpell spell = new DWSpell();
            _DWSpellEvents_Event events = spell.Events;
            string calls = "";
            _DWSpellEvents_MisspelledWordEventHandler h1 = () => calls += "1";
            _DWSpellEvents_WordWithDigitsEventHandler h2 = () => calls += "2";
            _DWSpellEvents_MixedCaseWordEventHandler h3 = () => calls += "3";
            _DWSpellEvents_DoubledWordEventHandler h4 = () => calls += "4";
            _DWSpellEvents_CapitalizationEventHandler h5 = () => calls += "5";
            _DWSpellEvents_ConditionallyChangeWordEventHandler h6 = () => calls += "6";
            _DWSpellEvents_EndOfTextEventHandler h7 = () => calls += "7";
            _DWSpellEvents_UndoChangeEventHandler h8 = () => calls += "8";
            _DWSpellEvents_ReplaceWordEventHandler h9 = () => calls += "9";
            _DWSpellEvents_DeleteWordEventHandler h10 = () => calls += "X";
            events.add_MisspelledWord(h1);
            // The same handler is added twice, and each add makes its own connection, which gives
            // 11 connections for ten events.
            events.add_MisspelledWord(h1);
            events.add_WordWithDigits(h2);
            events.add_MixedCaseWord(h3);
            events.add_DoubledWord(h4);
            events.add_Capitalization(h5);
            events.add_ConditionallyChangeWord(h6);
            events.add_EndOfText(h7);
            events.add_UndoChange(h8);
            events.add_ReplaceWord(h9);
            events.add_DeleteWord(h10);
            Assert.Equal(11, spell.Connections);

            spell.Raise(s => s.DeleteWord());
            spell.Raise(s => s.ReplaceWord());
            spell.Raise(s => s.UndoChange());
            spell.Raise(s => s.EndOfText());
            spell.Raise(s => s.ConditionallyChangeWord());
            spell.Raise(s => s.Capitalization());
            spell.Raise(s => s.DoubledWord());
            spell.Raise(s => s.MixedCaseWord());
            spell.Raise(s => s.WordWithDigits());
            spell.Raise(s => s.MisspelledWord());
            // Events are raised from DeleteWord back to MisspelledWord, and each sink answers only
            // its own event, so the digits come out in reverse. DeleteWord's handler writes X, and
            // the two MisspelledWord sinks each write 1 at the end.
            Assert.Equal("X98765432" + "11", calls);

            events.remove_MisspelledWord(h1);
            // The second remove of the same handler disconnects the second sink, which brings
            // Connections to 0 below.
            events.remove_MisspelledWord(h1);
            events.remove_WordWithDigits(h2);
            events.remove_MixedCaseWord(h3);
            events.remove_DoubledWord(h4);
            events.remove_Capitalization(h5);
            events.remove_ConditionallyChangeWord(h6);
            events.remove_EndOfText(h7);
            events.remove_UndoChange(h8);
            events.remove_ReplaceWord(h9);
            events.remove_DeleteWord(h10);
            Assert.Equal(0, spell.Connections);
        }

        [Fact]
        public void RemoveDisconnectsOnlyThatHandler()
        {
            DWSpell spell = new DWSpell();
            string calls = "";
            _DWSpellEvents_MisspelledWordEventHandler first = () => calls += "first ";
            _DWSpellEvents_MisspelledWordEventHandler second = () => calls += "second ";
            spell.Events.add_MisspelledWord(first);
            spell.Events.add_MisspelledWord(second);

            spell.Events.remove_MisspelledWord(first);
            // Neither lambda was ever added. The first names an event that has a handler and the
            // second one that has none, and both leave the remaining connection in place.
            spell.Events.remove_MisspelledWord(() => calls += "never added ");
            spell.Events.remove_EndOfText(() => calls += "never added ");
            spell.Raise(s => s.MisspelledWord());

            Assert.Equal("second ", calls);
            Assert.Equal(1, spell.Connections);
        }

        [Fact]
        public void LastRemoveReleasesTheConnectionPointAndNextAddLooksItUpAgain()
        {
            DWSpell spell = new DWSpell();
            int calls = 0;
            _DWSpellEvents_EndOfTextEventHandler h = () => calls++;
            spell.Events.add_EndOfText(h);
            spell.Events.remove_EndOfText(h);
            Assert.Equal(0, spell.Connections);
            // The remove emptied the provider, so the single lookup counted here comes from the
            // first add.
            Assert.Equal(1, spell.Lookups);

            spell.Events.add_EndOfText(h);
            spell.Raise(s => s.EndOfText());

            // The add after the last remove looked the connection point up a second time, and the
            // new sink works.
            Assert.Equal(2, spell.Lookups);
            Assert.Equal(1, calls);
        }

        [Fact]
        public void DisposeDisconnectsEveryHandlerAndNextAddConnectsAfresh()
        {
            DWSpell spell = new DWSpell();
            int calls = 0;
            spell.Events.add_MisspelledWord(() => calls++);
            spell.Events.add_DoubledWord(() => calls++);

            ((IDisposable)spell.Events).Dispose();
            // After Dispose no sink is left, so neither raise reaches a handler.
            spell.Raise(s => s.MisspelledWord());
            spell.Raise(s => s.DoubledWord());
            Assert.Equal(0, calls);
            Assert.Equal(0, spell.Connections);

            spell.Events.add_DoubledWord(() => calls++);
            spell.Raise(s => s.DoubledWord());
            // Dispose cleared the provider the way a last remove does, so this add needed a second
            // lookup.
            Assert.Equal(2, spell.Lookups);
            Assert.Equal(1, calls);
        }

        [Fact]
        public void ConstructionOnAnObjectThatIsNoContainerThrows()
        {
            // The same attribute lookup that DWSpell.Events uses to find the provider type.
            ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
                typeof(_DWSpellEvents_Event), typeof(ComEventInterfaceAttribute));

            // Activator wraps the constructor's exception in a TargetInvocationException. The
            // inner InvalidCastException shows that the argument could not be used as a connection
            // point container.
            TargetInvocationException e = Assert.Throws<TargetInvocationException>(
                () => Activator.CreateInstance(attribute.EventProvider, new object()));
            Assert.IsType<InvalidCastException>(e.InnerException);
        }
    }// class EventProviderTests
}// namespace WSPELLLib.Tests
