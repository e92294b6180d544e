namespace WSPELLLib
{
    /// <summary>
    /// Handlers for the ten events of the DWSpell control. The control hands over no arguments.
    /// </summary>
    public delegate void _DWSpellEvents_MisspelledWordEventHandler();
    public delegate void _DWSpellEvents_WordWithDigitsEventHandler();
    public delegate void _DWSpellEvents_MixedCaseWordEventHandler();
    public delegate void _DWSpellEvents_DoubledWordEventHandler();
    public delegate void _DWSpellEvents_CapitalizationEventHandler();
    public delegate void _DWSpellEvents_ConditionallyChangeWordEventHandler();
    public delegate void _DWSpellEvents_EndOfTextEventHandler();
    public delegate void _DWSpellEvents_UndoChangeEventHandler();
    public delegate void _DWSpellEvents_ReplaceWordEventHandler();
    public delegate void _DWSpellEvents_DeleteWordEventHandler();
}// namespace WSPELLLib
