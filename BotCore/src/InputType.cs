/*
 * Lists the kinds of field a UserInput may ask for.
 */
using System;

namespace BotCore
{
    public enum InputType
    {
        None = 0,
        CheckBox = 1,
        Number = 2,
        Text = 3,
        TextArea = 4
    }
}
