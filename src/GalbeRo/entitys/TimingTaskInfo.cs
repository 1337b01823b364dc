/*
 * Carries one timing task, namely its id, the scheme it runs, its timing type and an optional run
 * time, and compares two tasks by all of these values.
 */
using System;
using GalbeRo.utils;

namespace GalbeRo.entitys
{
    public class TimingTaskInfo
    {
        private int id;
        private int schemeId;
        private string schemeName;
        private int setting;
        private SGTime runtime;

        /// <summary>
        /// Values for Setting; GetTimingTaskList parses a RunTime only for
        /// TimeSetting_SpecifiedTime (0).
        /// </summary>
        public static readonly int TimeSetting_SpecifiedTime = 0;
        public static readonly int TimeSetting_Follow = 1;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public int SchemeId
        {
            get { return schemeId; }
            set { schemeId = value; }
        }

        public string SchemeName
        {
            get { return schemeName; }
            set { schemeName = value; }
        }

        public int Setting
        {
            get { return setting; }
            set { setting = value; }
        }

        public SGTime RunTime
        {
            get { return runtime; }
            set { runtime = value; }
        }

        public override bool Equals(object obj)
        {
            TimingTaskInfo o = obj as TimingTaskInfo;
            if (o == null)
                return false;
            bool equ = false;
            // A null RunTime equals only a null RunTime on the other side; otherwise SGTime.Equals
            // decides. Names use string equality, so two null names are equal.
            if (runtime == null)
            {
                equ = (o.runtime == null);
            }
            else
            {
                equ = runtime.Equals(o.runtime);
            }
            return id == o.id
                                && schemeId == o.schemeId
                                && schemeName == o.schemeName
                                && setting == o.setting
                                && equ;
        }
    }
}
