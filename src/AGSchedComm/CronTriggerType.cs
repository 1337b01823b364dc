namespace AGSchedComm
{
    /// <summary>
    /// How often a cron expression fires: every day, on days of the week, on days of the month;
    /// other for an expression that is none of these.
    /// </summary>
    public enum CronTriggerType
    {
        other,
        day,
        week,
        month
    }
}
