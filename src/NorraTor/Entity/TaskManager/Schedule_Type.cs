/*
 * Schedule kinds numbered 1 to 4; each Pascal-case member is an alias equal to its upper-case
 * counterpart.
 */
namespace NorraTor.Entity.TaskManager
{
    public enum Schedule_Type
    {
        ONCE = 1,
        DAILY = 2,
        WEEKLY = 3,
        MONTHLY = 4,
        // The names NorraTor.DataController.TaskManager.CronAndUncron uses.
        Once = ONCE,
        Daily = DAILY,
        Weekly = WEEKLY,
        Monthly = MONTHLY
    }
}
