namespace NorraTor.DDL
{
    /// <summary>
    /// 转化跟踪报表异步任务：与V3报表任务一样提交（路径数据由任务的HaveRouteData决定）
    /// </summary>
    class AsyncTrackingReportJob : AsyncCostReportJobV3
    {
    }
}
