using System;

namespace BotCore
{
    /// <summary>
    /// Result codes; True and False are members here, not bool values.
    /// </summary>
    public enum ReturnTypes
    {
        LoopEnd = 0,
        Nothing = 1,
        True = 2,
        False = 3,
        Exception = 4,
        BreakLoop = 5,
    }
}
