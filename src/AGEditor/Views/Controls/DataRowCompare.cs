/*
 * Orders DataRows by the calendar day in their date column, with DBNull sorting first.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace AGEditor.Views.Controls
{
    class DataRowCompare : IComparer<DataRow>
    {
        public int Compare(DataRow x, DataRow y)
        {
            DateTime dt1 = x["date"] is DBNull ? DateTime.MinValue : Convert.ToDateTime(x["date"]);
            DateTime dt2 = y["date"] is DBNull ? DateTime.MinValue : Convert.ToDateTime(y["date"]);
            // Time of day is ignored, so same-day rows compare equal.
            return dt1.Date.Subtract(dt2.Date).Days;
        }
    }
}
