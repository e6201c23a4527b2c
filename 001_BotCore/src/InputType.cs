using System;

namespace BotCore
{
    /// <summary>
    /// The choice of input control also decides what kind of object UserInput.Value holds.
    /// </summary>
    public enum InputType
    {
        None = 0,
        Bool = 1,
        Int = 2,
        String = 3,
        TextArea = 4
    }
}
