/*
 * Marks whether a loop condition is checked before or after its actions.
 */
namespace BotCore
{
    public enum ConditionCheckOn
    {
        BeforeAction = 0,
        AfterAction = 1,
    }
}
