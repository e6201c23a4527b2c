using System;

namespace BotCore
{
    /// <summary>
    /// Members are numbered explicitly up to 24; the last three take 25, 26 and 27 implicitly, so
    /// inserting a member before them shifts their values.
    /// </summary>
    public enum ActionType
    {
        Click = 0,
        Data = 1,
        Wait = 2,
        DataRowStart = 3,
        DataRowEnd = 4,
        LoopStart = 5,
        LoopEnd = 6,
        ListClick = 7,
        Loop = 8,
        WaitURL = 9,
        WaitElement = 10,
        LoadDom = 11,
        Navigate = 12,
        ListScrape=13,
        ListFixedURLS=14,
        Script=15,
        SwitchTab=16,
        Store=17,
        Message=18,
        JsOnElement = 19,
        FileList = 20,
        TypeText=21,
        ClearTextBox=22,
        MouseClick=23,
        ListMouseClick=24,
        OpenChrome, 
        CloseChrome,
        Progress,
    }
}
