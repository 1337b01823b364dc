/*
 * Grain levels numbered 1 to 5, account through idea, with mixed-case aliases sharing those
 * values; zero names no member.
 */
namespace NorraTor.Entity.TaskManager
{
    public enum GrainLevel
    {
        ACCOUNT = 1,
        PLAN = 2,
        UNIT = 3,
        KEYWORD = 4,
        IDEA = 5,
        // The names NorraTor.DataController.TaskManager.TaskConfigWithXml uses.
        Account = ACCOUNT,
        Plan = PLAN,
        Unit = UNIT,
        Keyword = KEYWORD,
        CreativeIdea = IDEA
    }
}
