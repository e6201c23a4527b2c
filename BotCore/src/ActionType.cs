/*
 * Enumerates the kinds of step an Action can take, with explicit numbers for the first
 * twenty-five.
 */
using System;

namespace BotCore
{
    public enum ActionType
    {
        Click = 0,
        Scrape = 1,
        Wait = 2,
        NewRecord = 3,
        ExportRecord = 4,
        LoopStart = 5,
        LoopEnd = 6,
        ClickList = 7,
        Loop = 8,
        WaitForURL = 9,
        WaitForElement = 10,
        LoadDom = 11,
        Navigate = 12,
        ScrapeList=13,
        FixedUrlList=14,
        ExecuteJs=15,
        SwitchTab=16,
        Store=17,
        Message=18,
        ProcessJsOnElement = 19,
        FileList = 20,
        TypeText=21,
        ClearTextBox=22,
        MouseClick=23,
        MouseClickList=24,
        /// <summary>
        /// Members without explicit values continue the sequence, so OpenChrome is 25, CloseChrome
        /// 26 and Progress 27; inserting a member before them would renumber them.
        /// </summary>
        OpenChrome, 
        CloseChrome,
        Progress,
    }
}
