/*
 * Report kind names as string constants, each the camel-case form of its member name, except
 * UnionReport, whose value is "nmsReport".
 */
using System;

namespace NorraTor.Entity
{
    public struct ReportType
    {
        public const String CostReport = "costReport";
        public const String ADReport = "adReport";
        public const String BaiduSearchReport = "baiduSearchReport";
        public const String TransDetailReport = "transDetailReport";
        public const String UnionReport = "nmsReport";
        public const String OptimizeGroupReport = "optimizeGroupReport";
        public const string QihooSearchReport = "qihooSearchReport";
    }
}
