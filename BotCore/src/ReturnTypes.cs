using System;

namespace BotCore
{
    /// <summary>
    /// Result codes; Success and Fail are members here, not bool values.
    /// </summary>
    public enum ReturnTypes
    {
        LoopEnd = 0,
        None = 1,
        Success = 2,
        Fail = 3,
        Exception = 4,
        BreakLoop = 5,
    }
}
