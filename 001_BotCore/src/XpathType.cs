using System;
using System.Collections.Generic;

namespace BotCore
{
    /// <summary>
    /// Values are explicit, so reordering members does not change stored numbers.
    /// </summary>
    public enum XpathType
    {
        Single = 0,
        Group = 1,
        List = 2,
        Special = 3,
        SingleBool = 4,
        SingleBoolNot = 5,
        JS = 6,
        HtmlSingle = 7,
        Store=8,
    }
}
