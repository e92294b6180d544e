namespace WSPELLLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The control's outgoing event interface. The control calls it on every advised sink.
    /// </summary>
    [Guid("245338C2-BCA3-4A2C-A7B7-53345999A8E8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DWSpellEvents
    {
        /// <summary>
        /// The control calls these over IDispatch by DispId, so each number must stay with its
        /// event. A method can be renamed, but changing a number sends that event to another
        /// method.
        /// </summary>
        [DispId(1)]
        void MisspelledWord();
        [DispId(2)]
        void WordWithDigits();
        [DispId(3)]
        void MixedCaseWord();
        [DispId(4)]
        void DoubledWord();
        [DispId(5)]
        void Capitalization();
        [DispId(6)]
        void ConditionallyChangeWord();
        [DispId(7)]
        void EndOfText();
        [DispId(8)]
        void UndoChange();
        [DispId(9)]
        void ReplaceWord();
        [DispId(10)]
        void DeleteWord();
    }// interface _DWSpellEvents
}// namespace WSPELLLib
